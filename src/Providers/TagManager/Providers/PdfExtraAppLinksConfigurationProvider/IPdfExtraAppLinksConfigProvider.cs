/// <summary>
/// TagManager.Providers.PdfExtraAppLinksConfigurationProvider.
/// </summary>
namespace MiraLor.TagManager.Providers
{
    /// <summary>
    /// Represent a provider for PDF Extra links configurations.
    /// </summary>
    public interface IPdfExtraAppLinksConfigProvider
    {
        /// <summary>
        /// Gets the URL where the user is redirected when trying to buy one-off or trial version.
        /// </summary>
        /// <returns>Redirect URL.</returns>
        string GetPdfExtraPlansWhenDownloadOneOffUrl();
    }
}
