namespace OfficeSuite.TagManager.GoogleAnalytics
{
    /// <summary>
    /// Represents the configuration of Google Analytics.
    /// </summary>
    public sealed class GoogleAnalyticsConfiguration(string measurementId, string apiSecret)
    {
        public string MeasurementID { get; } = measurementId;

        public string ApiSecret { get; } = apiSecret;
    }
}
