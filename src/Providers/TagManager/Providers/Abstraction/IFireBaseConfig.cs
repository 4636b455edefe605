namespace MiraLor.TagManager.Providers
{
    /// <summary>
    /// Represents a contract for getting a <see cref="NotificationMode"/>.
    /// </summary>
    public interface IFireBaseConfig
    {
        /// <summary>
        /// Gets the <see cref="NotificationMode"/>.
        /// </summary>
        /// <returns>The notification mode.</returns>
        NotificationMode GetNotificationMode();
    }
}
