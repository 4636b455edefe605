using MiraLor.TagManager.Providers;
using QuareFen.Configuration.Analytics;
using QuareFen.Constants;
using QuareFen.Constants.Analytics;
using OfficeSuite.TagManager.GoogleAnalytics;

namespace MiraLor.TagManager.Providers.GoogleAnalytics
{
    /// <summary>
    /// An adapter for Google Analytics for side loading.
    /// </summary>
    public class SideLoadingAnalyticsAdapter(IAnalyticsConfigurationProvider analyticsConfigurationProvider) : IGoogleAnalyticsConfig
    {
        /// <summary>
        /// This will never be changed.
        /// </summary>
        public event EventHandler Changed
        {
            // The accessors are empty, so Changed never fires and subscribers are never held.
            add
            {
            }

            remove
            {
            }
        }

        /// <summary>
        /// Gets the Google Analytics config.
        /// </summary>
        /// <returns>The configurations values.</returns>
        public GoogleAnalyticsConfiguration GetAnalyticsConfig()
        {
            // The provider is queried on every call, so its current values are returned.
            GA4Configuration analyticsConfig = analyticsConfigurationProvider.GetConfiguration();

            return new GoogleAnalyticsConfiguration(analyticsConfig.MeasurementId, analyticsConfig.ApiSecret);
        }
    }
}
