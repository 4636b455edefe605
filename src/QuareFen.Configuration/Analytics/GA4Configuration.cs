/*
 * Immutable Google Analytics 4 settings: application name, target environment, an on/off switch,
 * and client, user, measurement and API-secret strings, each stored exactly as passed to the
 * constructor.
 */
using QuareFen.Constants.Analytics;

namespace QuareFen.Configuration.Analytics
{
    /// <summary>
    /// The configuration of Google Analytics 4.
    /// </summary>
    public sealed class GA4Configuration(
        string applicationName,
        EnvironmentType environmentType,
        bool isEnabled,
        string clientId,
        string userId,
        string measurementId,
        string apiSecret)
    {
        public string ApplicationName { get; } = applicationName;

        /// <summary>
        /// Holds one of Development, Staging or Production.
        /// </summary>
        public EnvironmentType EnvironmentType { get; } = environmentType;

        public bool IsEnabled { get; } = isEnabled;

        public string ClientId { get; } = clientId;

        public string UserId { get; } = userId;

        public string MeasurementId { get; } = measurementId;

        public string ApiSecret { get; } = apiSecret;
    }
}
