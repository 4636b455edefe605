/*
 * Holds the timing settings for the promo notification bubble, with zero treated as unset and
 * replaced by a default.
 */
namespace PDFEditor.Apps.Common.TagManager.Configurations
{
    /// <summary>
    /// Configuration model for the Long-Term Free Users promotion notification bubble.
    /// </summary>
    public class LongTermFreeUserPromoNotificationConfiguration
    {
        public LongTermFreeUserPromoNotificationConfiguration(bool isEnabled, int notificationDelayDays, int notificationFrequencyDays)
        {
            IsEnabled = isEnabled;
            // A zero delay gives 7 days and a zero frequency gives 5. Any nonzero value, including
            // a negative one, passes through unchanged, so Tag Manager cannot set either to zero
            // days.
            NotificationDelayDays = notificationDelayDays != 0
                ? notificationDelayDays
                : 7;
            NotificationFrequencyDays = notificationFrequencyDays != 0
                ? notificationFrequencyDays
                : 5;
        }

        public bool IsEnabled { get; }
        public int NotificationDelayDays { get; }
        public int NotificationFrequencyDays { get; }
    }
}
