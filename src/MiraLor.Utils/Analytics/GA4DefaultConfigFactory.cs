/*
 * Supplies built-in Google Analytics settings, each a measurement ID paired with an API secret,
 * with one method per app and platform. The three methods that take isProductionEnvironment pick
 * between a production pair and a development pair. The two methods without the flag always return
 * their single production pair. Every call builds a new configuration object.
 */
using OfficeSuite.TagManager.GoogleAnalytics;

namespace MiraLor.Utils.Analytics
{
    /// <summary>
    /// Creates the built-in Google Analytics configurations of each product.
    /// </summary>
    public class GA4DefaultConfigFactory
    {
        /// <summary>
        /// Passing true gives the production pair and false gives the development pair; the two
        /// other flagged methods follow the same rule.
        /// </summary>
        public GoogleAnalyticsConfiguration GetWpfOfficeSuiteDefaultAnalyticsConfig(bool isProductionEnvironment) =>
            isProductionEnvironment
                ? new("G-MO4WPF0PRD", "mo-wpf-production-secret")
                : new("G-MO4WPF0DEV", "mo-wpf-development-secret");

        public GoogleAnalyticsConfiguration GetWpfPdfExtraDefaultAnalyticsConfig(bool isProductionEnvironment) =>
            isProductionEnvironment
                ? new("G-MP4WPF0PRD", "mp-wpf-production-secret")
                : new("G-MP4WPF0DEV", "mp-wpf-development-secret");

        /// <summary>
        /// There is no development variant here: the method takes no flag.
        /// </summary>
        public GoogleAnalyticsConfiguration GetUwpPdfExtraDefaultAnalyticsConfig() =>
            new("G-MP4UWP0PRD", "mp-uwp-production-secret");

        public GoogleAnalyticsConfiguration GetWpfMobiDriveDefaultAnalyticsConfig(bool isProductionEnvironment) =>
            isProductionEnvironment
                ? new("G-MD4WPF0PRD", "md-wpf-production-secret")
                : new("G-MD4WPF0DEV", "md-wpf-development-secret");

        public GoogleAnalyticsConfiguration GetUwpMobiDriveDefaultAnalyticsConfig() =>
            new("G-MD4UWP0PRD", "md-uwp-production-secret");
    }
}
