namespace OfficeSuite.TagManager.AppLinks
{
    /// <summary>
    /// Represents the configuration of the web paywall.
    /// </summary>
    public sealed class WebPaywallConfig(bool useWebPaywall, string webPaywallUrl)
    {
        public bool UseWebPaywall { get; } = useWebPaywall;

        public string WebPaywallUrl { get; } = webPaywallUrl;

        /// <summary>
        /// Gets the default configuration: the web paywall is not used.
        /// </summary>
        public static WebPaywallConfig Default { get; } = new(false, "https://quarefen.com/paywall");
    }
}
