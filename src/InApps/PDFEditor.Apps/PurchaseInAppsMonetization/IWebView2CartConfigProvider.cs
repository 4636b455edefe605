using MiraLor.TagManager.Providers;

/// <summary>
/// PDFEditorApp.TagManager.Configurations.
/// </summary>
namespace PDFEditorApp.TagManager.Configurations
{
    /// <summary>
    /// Represent a provider for web Cart configurations.
    /// </summary>
    public interface IWebView2CartConfigProvider : IChangeable
    {
        /// <summary>
        /// Gets the WebView2 runtime cart configuration.
        /// </summary>
        /// <returns>The web cart configuration.</returns>
        WebView2CartConfiguration GetWebView2RuntimeCartConfiguration();
    }
}
