using MiraLor.TagManager.Providers;

namespace PDFEditorApp.TagManager.Configurations
{
    /// <summary>
    /// Represents a provider for rate us configurations.
    /// </summary>
    public interface IRateUsConfigProvider
    {
        /// <summary>
        /// Retrieve the rate us configuration.
        /// </summary>
        /// <returns>Rate us configuration.</returns>
        RateUsConfiguration GetRateUsConfiguration();
    }
}
