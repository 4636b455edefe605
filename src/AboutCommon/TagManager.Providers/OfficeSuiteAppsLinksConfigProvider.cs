/// <summary>
/// TagManager.Providers.AppLinks.
/// </summary>
namespace MiraLor.TagManager.Providers.AppLinks
{
    /// <summary>
    /// Represent provider for Office suite application links configuration.
    /// </summary>
    public interface IOfficeSuiteAppsLinksConfigProvider
    {
        /// <summary>
        /// Gets the URL where the direct download start.
        /// </summary>
        /// <returns>The direct download URL.</returns>
        string GetPdfExtraDirectDownloadUrl();

        /// <summary>
        /// Gets the URL where the user is redirected when pressing the Download Now button.
        /// </summary>
        /// <returns>Redirect URL.</returns>
        string GetPdfExtraDownloadUrl();

        /// <summary>
        /// Gets the URL where the user is redirected when pressing the Download Now button.
        /// </summary>
        /// <returns>Redirect URL.</returns>
        string GetOfficeSuite2020DownloadUrl();

        /// <summary>
        /// Gets the URL where the user is redirected when pressing the Download Now button.
        /// </summary>
        /// <returns>Redirect URL.</returns>
        string GetOfficeSuite2021DownloadUrl();

        /// <summary>
        /// Gets the URL where the user is redirected when pressing Buy One-off/ Try One-off button.
        /// </summary>
        /// <returns>Redirect URL.</returns>
        string GetOfficeSuitePlansWhenDownloadOneOffUrl();
    }

    /// <summary>
    /// Represents a contract for getting the web cart return waiting timeout.
    /// </summary>
    public interface IWebCartWaitingConfig
    {
        /// <summary>
        /// Gets the timeout for waiting to return from the web.
        /// </summary>
        int WebCartTimeoutInMinutes { get; }
    }
}
