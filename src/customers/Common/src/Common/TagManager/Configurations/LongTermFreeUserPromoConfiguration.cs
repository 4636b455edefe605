/*
 * Holds the homepage banner promo settings passed in by the Tag Manager provider. The constructor
 * replaces unset values with defaults, so consumers never see a zero threshold or a null limit.
 */
namespace PDFEditor.Apps.Common.TagManager.Configurations
{
    /// <summary>
    /// Configuration model for the Long-Term Free Users homepage banner promotion.
    /// </summary>
    public class LongTermFreeUserPromoConfiguration
    {
        public LongTermFreeUserPromoConfiguration(bool isEnabled, int daysSinceInstallThresholdOld,
            int daysSinceInstallThresholdOlder, int daysSinceInstallThresholdOldest,
            int? maxViewsPerDay, int? maxDaysShownPerMonth, int? maxDaysShown)
        {
            IsEnabled = isEnabled;
            // Zero counts as unset for each threshold. Passing 0 for the Old threshold yields 180,
            // while any nonzero value, even a negative one, is kept unchanged.
            DaysSinceInstallThresholdOld = daysSinceInstallThresholdOld != 0
                ? daysSinceInstallThresholdOld : 180;
            DaysSinceInstallThresholdOlder = daysSinceInstallThresholdOlder != 0
                ? daysSinceInstallThresholdOlder : 280;
            DaysSinceInstallThresholdOldest = daysSinceInstallThresholdOldest != 0
                ? daysSinceInstallThresholdOldest : 365;
            // The limits are nullable so that an explicitly configured 0 survives. Only null falls
            // back: a null MaxViewsPerDay becomes 2, while 0 stays 0.
            MaxViewsPerDay = maxViewsPerDay ?? 2;
            MaxDaysShownPerMonth = maxDaysShownPerMonth ?? 3;
            MaxDaysShown = maxDaysShown ?? 200;
        }

        public bool IsEnabled { get; }
        public int DaysSinceInstallThresholdOld { get; }
        public int DaysSinceInstallThresholdOlder { get; }
        public int DaysSinceInstallThresholdOldest { get; }
        public int MaxViewsPerDay { get; }
        public int MaxDaysShownPerMonth { get; }
        public int MaxDaysShown { get; }
    }
}
