namespace QuareFen.Configuration.Analytics
{
    /// <summary>
    /// Provides the analytics configuration.
    /// </summary>
    public interface IAnalyticsConfigurationProvider
    {
        /// <summary>
        /// Gets the configuration.
        /// </summary>
        GA4Configuration GetConfiguration();
    }
}
