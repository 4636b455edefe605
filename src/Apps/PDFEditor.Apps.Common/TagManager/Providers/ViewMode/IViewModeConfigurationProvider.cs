using OfficeSuite.TagManager.ViewMode;

/// <summary>
/// TagManager.Providers.ViewMode.
/// </summary>
namespace MiraLor.TagManager.Providers.ViewMode
{
    /// <summary>
    /// Represent a provider for View Mode configurations.
    /// </summary>
    public interface IViewModeConfigurationProvider : IChangeable
    {
        /// <summary>
        /// Gets the view mode configuration.
        /// </summary>
        /// <returns>View mode configuration.</returns>
        IViewModeConfiguration GetViewModeConfig();
    }
}
