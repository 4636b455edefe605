using OfficeSuite.TagManager.FallbackPromo;

/// <summary>
/// TagManager.FallbackPromo.
/// </summary>
namespace MiraLor.TagManager.Providers.FallbackPromo
{
    /// <summary>
    /// Represents a provider of FallBack information.
    /// </summary>
    public interface IFallbackOfferConfigProvider : IChangeable
    {
        /// <summary>
        /// Retrieve fallback offer configuration.
        /// </summary>
        /// <returns>Fallback price configuration.</returns>
        FallbackOfferConfiguration GetFallbackOfferConfiguration();
    }
}
