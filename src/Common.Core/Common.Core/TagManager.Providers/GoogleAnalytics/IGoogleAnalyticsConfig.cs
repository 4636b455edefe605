using OfficeSuite.TagManager.GoogleAnalytics;

namespace MiraLor.TagManager.Providers.GoogleAnalytics
{
    /// <summary>
    /// Represents a contract for access Google Analytics config.
    /// </summary>
    public interface IGoogleAnalyticsConfig : IChangeable
    {
        /// <summary>
        /// Gets the Google analytics config.
        /// </summary>
        /// <returns>The configuration values.</returns>
        GoogleAnalyticsConfiguration GetAnalyticsConfig();
    }
}
