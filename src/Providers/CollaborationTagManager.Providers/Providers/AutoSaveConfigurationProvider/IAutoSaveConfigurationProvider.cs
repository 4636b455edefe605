using OfficeSuite.TagManager.Collaboration;

namespace MiraLor.TagManager.Providers.Collaboration
{
    /// <summary>
    /// Represent a provider for auto save configuration.
    /// </summary>
    public interface IAutoSaveConfigurationProvider : IChangeable
    {
        /// <summary>
        /// Retrieve the auto-save configuration.
        /// </summary>
        /// <returns>Auto-save configuration.</returns>
        AutoSaveConfiguration GetAutoSaveConfig();
    }
}
