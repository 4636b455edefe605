using OfficeSuite.TagManager.ProofingOptions;

/// <summary>
/// TagManager.Providers.ProofingOptions.
/// </summary>
namespace MiraLor.TagManager.Providers.ProofingOptions
{
    /// <summary>
    /// Represent a provider for Proofing_Options configurations.
    /// </summary>
    public interface IProofingOptionsConfigProvider
    {
        /// <summary>
        /// Gets the Proofing_Options configurations.
        /// </summary>
        /// <returns>Proofing_Options configurations.</returns>
        ProofingOptionsConfiguration GetProofingOptionsConfig();
    }
}
