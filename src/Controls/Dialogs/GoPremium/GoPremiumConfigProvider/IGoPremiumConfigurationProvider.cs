using OfficeSuite.TagManager.GoPremium;

namespace MiraLor.Controls.Dialogs.GoPremium.GoPremiumConfigProvider
{
    /// <summary>
    /// Represents a contract for providing a GoPremium dialog configuration.
    /// </summary>
    public interface IGoPremiumConfigurationProvider
    {
        /// <summary>
        /// Gets the GoPremium dialog configuration.
        /// </summary>
        /// <returns>The configuration for the GoPremium dialog control.</returns>
        GoPremiumConfiguration GetGoPremiumConfig();
    }
}
