using OfficeSuite.TagManager.RateProduct;

namespace MiraLor.RateService
{
    /// <summary>
    /// Represents a contract for getting a <see cref="RateProductConfiguration"/> instance.
    /// </summary>
    public interface IRateProductConfigurationProvider
    {
        /// <summary>
        /// Gets the <see cref="RateProductConfiguration"/>.
        /// </summary>
        /// <returns>An instance of <see cref="RateProductConfiguration"/>.</returns>
        RateProductConfiguration GetRateConfig();
    }
}
