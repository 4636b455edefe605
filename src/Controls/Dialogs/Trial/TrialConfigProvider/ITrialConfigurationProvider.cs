using MiraLor.TagManager.Providers;
using OfficeSuite.TagManager.Trial;

namespace MiraLor.Controls.Dialogs.Trial.TrialConfigProvider
{
    /// <summary>
    /// Describes an interface for getting a Trial configuration.
    /// </summary>
    public interface ITrialConfigurationProvider : ITrialConfig
    {
        /// <summary>
        /// Method for getting trial config.
        /// </summary>
        /// <returns>Trial configuration.</returns>
        TrialConfiguration GetTrialConfig();
    }
}
