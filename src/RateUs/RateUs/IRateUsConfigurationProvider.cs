using OfficeSuite.TagManager.RateUs;

namespace MiraLor.TagManager.Providers.RateUs
{
    /// <summary>
    /// Represents a configuration for the generic rate us dialog.
    /// </summary>
    public interface IRateUsConfigurationProvider : IChangeable
    {
        /// <summary>
        /// Gets the generic rate us configuration.
        /// </summary>
        /// <returns>Generic rate us configuration.</returns>
        RateUsConfiguration GetRateUsConfig();
    }
}
