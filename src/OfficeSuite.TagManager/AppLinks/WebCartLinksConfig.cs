namespace OfficeSuite.TagManager.AppLinks
{
    /// <summary>
    /// Represents the links of the web cart.
    /// </summary>
    public sealed class WebCartLinksConfig(string cartUrl, string cartUrlForPlanUpgrade, string languageCode, string cartVersion)
    {
        public string CartUrl { get; } = cartUrl;

        public string CartUrlForPlanUpgrade { get; } = cartUrlForPlanUpgrade;

        public string LanguageCode { get; } = languageCode;

        public string CartVersion { get; } = cartVersion;

        public const string DefaultCartUrl = "https://quarefen.com/checkout";

        public const string DefaultCartUrlForPlanUpgrade = "https://quarefen.com/checkout/upgrade";

        public const string DefaultCartVersion = "2";

        /// <summary>
        /// Gets the default links for the language.
        /// </summary>
        public static WebCartLinksConfig GetDefault(string languageCode) => GetDefault(languageCode, DefaultCartVersion);

        /// <summary>
        /// Gets the default links for the language, with that cart version.
        /// </summary>
        public static WebCartLinksConfig GetDefault(string languageCode, string cartVersion) =>
            new(DefaultCartUrl, DefaultCartUrlForPlanUpgrade, languageCode, cartVersion);
    }
}
