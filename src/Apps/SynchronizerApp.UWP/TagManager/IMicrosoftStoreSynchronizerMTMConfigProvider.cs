using MiraLor.TagManager.Providers;
using OfficeSuite.TagManager.Synchronizer;

namespace SynchronizerApp.TagManager
{
    /// <summary>
    /// Represent a provider for microsoft store Synchronizer configurations.
    /// </summary>
    public interface IMicrosoftStoreSynchronizerMTMConfigProvider : IChangeable
    {
        /// <summary>
        /// Gets the synchronizer configuration.
        /// </summary>
        MicrosoftStoreSynchronizerConfiguration GetSynchronizerConfiguration();
    }
}
