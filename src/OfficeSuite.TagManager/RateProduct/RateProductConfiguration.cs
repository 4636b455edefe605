/*
 * Holds the settings of the rate dialog. The only built-in, AmazonStoreDefault, is disabled and
 * asks for 3 views, 5 launches and 3 days since the first launch, with no forced version.
 */
namespace OfficeSuite.TagManager.RateProduct
{
    /// <summary>
    /// Represents the configuration of the rate dialog.
    /// </summary>
    public sealed class RateProductConfiguration(bool isEnabled, int maxViews, int minLaunches, int minDaysSinceFirstLaunch, Version? forcedVersion)
    {
        public bool IsEnabled { get; } = isEnabled;

        public int MaxViews { get; } = maxViews;

        public int MinLaunches { get; } = minLaunches;

        public int MinDaysSinceFirstLaunch { get; } = minDaysSinceFirstLaunch;

        /// <summary>
        /// This is null in the built-in default.
        /// </summary>
        public Version? ForcedVersion { get; } = forcedVersion;

        public static RateProductConfiguration AmazonStoreDefault { get; } = new(false, 3, 5, 3, null);
    }
}
