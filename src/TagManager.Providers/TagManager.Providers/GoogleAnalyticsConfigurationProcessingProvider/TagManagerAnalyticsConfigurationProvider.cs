using QuareFen.Configuration.Analytics;
using QuareFen.Constants;
using QuareFen.Constants.Analytics;

namespace MiraLor.TagManager.Providers.GoogleAnalytics
{
    /// <summary>
    /// Provides analytics ids from tag manager.
    /// </summary>
    public sealed class TagManagerAnalyticsConfigurationProvider(IGoogleAnalyticsConfig googleAnalyticsConfig) : IAnalyticsConfigurationProvider
    {
        /// <summary>
        /// Gets the analytics config.
        /// </summary>
        /// <returns>The configuration.</returns>
        public GA4Configuration GetConfiguration()
        {
            var gaConfig = googleAnalyticsConfig.GetAnalyticsConfig();
            // Only the measurement ID and API secret come from the tag manager. The other fields
            // are fixed to empty strings, Production and true.
            return new GA4Configuration(string.Empty, EnvironmentType.Production, true, string.Empty, string.Empty, gaConfig.MeasurementID, gaConfig.ApiSecret);
        }
    }
}
