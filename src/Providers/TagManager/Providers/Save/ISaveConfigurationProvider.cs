using OfficeSuite.TagManager.Save;

namespace MiraLor.TagManager.Providers.Save
{
    /// <summary>
    /// Describes an interface for getting save configuration.
    /// </summary>
    public interface ISaveConfigurationProvider : IChangeable
    {
        /// <summary>
        /// Method for getting save configuration.
        /// </summary>
        /// <returns>Save configurations.</returns>
        ISaveConfiguration GetSaveConfig();
    }
}
