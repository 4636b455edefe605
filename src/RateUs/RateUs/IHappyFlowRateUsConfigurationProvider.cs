using OfficeSuite.TagManager.RateUs;

namespace MiraLor.TagManager.Providers.RateUs
{
    /// <summary>
    /// Represents a configuration for the happy flow rate us dialog.
    /// </summary>
    public interface IHappyFlowRateUsConfigurationProvider : IChangeable
    {
        /// <summary>
        /// Gets the happy flow rate us configuration.
        /// </summary>
        /// <returns>Rate us configuration.</returns>
        RateUsConfiguration GetHappyFlowRateUsConfig();
    }
}
