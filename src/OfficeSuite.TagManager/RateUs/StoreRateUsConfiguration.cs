/*
 * Holds the store's rate-us prompt settings as read-only values set once at construction, with one
 * preset for the Amazon store.
 */
namespace OfficeSuite.TagManager.RateUs
{
    /// <summary>
    /// Represents the configuration of the store's rate us dialog.
    /// </summary>
    public sealed class StoreRateUsConfiguration(bool isEnabled, CustomerType customerType, Version? forcedVersion, int delayDays, string negativeUrl, int productLaunches)
    {
        public bool IsEnabled { get; } = isEnabled;

        public CustomerType CustomerType { get; } = customerType;

        public Version? ForcedVersion { get; } = forcedVersion;

        public int DelayDays { get; } = delayDays;

        public string NegativeUrl { get; } = negativeUrl;

        public int ProductLaunches { get; } = productLaunches;

        /// <summary>
        /// The preset is off, aimed at free customers, forces no version, and uses 3 delay days and
        /// 5 product launches.
        /// </summary>
        public static StoreRateUsConfiguration AmazonStoreDefault { get; } = new(false, CustomerType.Free, null, 3, "https://www.surveymonkey.com/r/RJM7DMK", 5);
    }
}
