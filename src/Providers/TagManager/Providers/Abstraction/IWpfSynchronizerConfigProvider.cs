using OfficeSuite.TagManager.Synchronizer;

namespace MiraLor.TagManager.Providers
{
    /// <summary>
    /// Represent a provider for synchronizer configurations.
    /// </summary>
    public interface IWpfSynchronizerConfigProvider : IChangeable
    {
        /// <summary>
        /// Retrieve synchronizer configuration.
        /// </summary>
        /// <returns>Synchronizer configuration.</returns>
        WpfSynchronizerConfiguration GetSynchronizerConfiguration();
    }
}
