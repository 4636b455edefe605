using OfficeSuite.TagManager.Translation;

namespace MiraLor.TagManager.Providers.Translation
{
    /// <summary>
    /// Represents a contract for providing a Translation Configuration.
    /// </summary>
    public interface ITranslationConfigProvider : IChangeable
    {
        /// <summary>
        /// Gets flag to know if translation is enabled.
        /// </summary>
        /// <remarks>
        /// This flag is used to know if the translation is enabled for the app.
        /// It's useful to remove the translation config from the MTM.
        /// </remarks>
        /// <returns>Flag.</returns>
        bool GetIsTranslationEnabled();

        /// <summary>
        /// Gets the translation configuration.
        /// </summary>
        /// <returns>The configuration for the Translation control.</returns>
        PDFTranslationConfiguration GetPDFTranslationConfiguration();
    }
}
