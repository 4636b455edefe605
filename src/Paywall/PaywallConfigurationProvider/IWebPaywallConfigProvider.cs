using OfficeSuite.TagManager.AppLinks;

namespace MiraLor.TagManager.Providers.AppLinks
{
    /// <summary>
    /// A provider of paywall configurations.
    /// </summary>
    public interface IWebPaywallConfigProvider
    {
        /// <summary>
        /// Gets the web paywall configurations.
        /// </summary>
        /// <returns>Web paywall configurations.</returns>
        WebPaywallConfig GetWebPaywallConfig();
    }
}
