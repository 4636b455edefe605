using MiraLor.TagManager.Providers;

namespace PDFEditorApp.TagManager.Configurations
{
    /// <summary>
    /// Describes an interface for obtaining in-apps configuration.
    /// </summary>
    public interface IInAppsConfigProvider : IChangeable
    {
        /// <summary>
        /// Retrieves the in-apps configuration.
        /// </summary>
        /// <returns>In-apps configuration.</returns>
        InAppsConfiguration GetInAppsConfig();
    }
}
