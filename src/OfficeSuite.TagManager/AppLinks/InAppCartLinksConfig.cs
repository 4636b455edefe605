namespace OfficeSuite.TagManager.AppLinks
{
    /// <summary>
    /// Represents the links of the in-app cart.
    /// </summary>
    public sealed class InAppCartLinksConfig(string cartUrl, string cartUrlForPlanUpgrade, string redirectPath, string languageCode)
    {
        public string CartUrl { get; } = cartUrl;

        public string CartUrlForPlanUpgrade { get; } = cartUrlForPlanUpgrade;

        public string RedirectPath { get; } = redirectPath;

        public string LanguageCode { get; } = languageCode;

        public const string DefaultCartUrl = "https://accounts.quarefen.com/cart";

        public const string DefaultRedirectPath = "/cart/complete";

        /// <summary>
        /// Gets the default links for the language.
        /// </summary>
        public static InAppCartLinksConfig GetDefault(string languageCode) =>
            new(DefaultCartUrl, DefaultCartUrl, DefaultRedirectPath, languageCode);
    }
}
