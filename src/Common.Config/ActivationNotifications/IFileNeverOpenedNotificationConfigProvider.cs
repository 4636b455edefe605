namespace MiraLor.TagManager.Providers.ActivationNotifications
{
    /// <summary>
    /// Provides config for "File Never Opened".
    /// </summary>
    public interface IFileNeverOpenedNotificationConfigProvider : IChangeable
    {
        /// <summary>
        /// Gets the configuration for "File Never Opened".
        /// </summary>
        /// <returns>Configuration.</returns>
        ActivationNotificationConfiguration GetFileNeverOpenedNotificationConfig();
    }
}
