namespace MiraLor.TagManager.Providers.ActivationNotifications
{
    /// <summary>
    /// Provides config for "File Never Saved".
    /// </summary>
    public interface IFileNeverSavedNotificationConfigProvider : IChangeable
    {
        /// <summary>
        /// Gets the configuration for "File Never Saved".
        /// </summary>
        ActivationNotificationConfiguration GetFileNeverSavedNotificationConfig();
    }
}
