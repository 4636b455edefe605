using MiraLor.TagManager.Providers;

namespace PDFEditorApp.TagManager.Configurations
{
    /// <summary>
    /// Represents a provider for Weekly offer configurations.
    /// </summary>
    public interface IWeeklyOfferConfigProvider : IChangeable
    {
        /// <summary>
        /// Gets the Weekly offer configuration.
        /// </summary>
        /// <returns>The configuration for Weekly offer.</returns>
        WeeklyOfferConfiguration GetWeeklyOfferConfig();
    }
}
