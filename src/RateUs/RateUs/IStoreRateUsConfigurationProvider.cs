using OfficeSuite.TagManager.RateUs;

namespace MiraLor.TagManager.Providers.RateUs
{
    /// <summary>
    /// Represents a configuration for the store-related rate us dialog.
    /// </summary>
    public interface IStoreRateUsConfigurationProvider : IChangeable
    {
        /// <summary>
        /// Gets the store-related rate us configuration.
        /// </summary>
        /// <returns>Rate us configuration.</returns>
        StoreRateUsConfiguration GetStoreRateUsConfig();
    }
}
