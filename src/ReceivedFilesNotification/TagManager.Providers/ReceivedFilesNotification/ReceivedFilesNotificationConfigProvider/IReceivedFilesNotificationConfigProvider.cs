using System;

/// <summary>
/// TagManager.Providers.ReceivedFilesNotification.
/// </summary>
namespace MiraLor.TagManager.Providers.ReceivedFilesNotification
{
    /// <summary>
    /// Represent a provider for received files notification configurations.
    /// </summary>
    public interface IReceivedFilesNotificationConfigProvider
    {
        /// <summary>
        /// Gets the period after which the notification should be dismissed.
        /// </summary>
        /// <returns>Time span.</returns>
        TimeSpan GetReceivedFilesNotificationDismissTime();
    }
}
