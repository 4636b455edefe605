using OfficeSuite.TagManager.AppLinks;

namespace MiraLor.TagManager.Providers.AppLinks
{
    /// <summary>
    /// A provider of cart configurations.
    /// </summary>
    public interface ICartLinksConfigProvider
    {
        /// <summary>
        /// Gets a value indicating whether the web cart links shall be used.
        /// </summary>
        bool UseWebCart { get; }
        /// <summary>
        /// Gets the configurations for in-app carts.
        /// </summary>
        /// <returns>Cart configurations for in-app carts.</returns>
        InAppCartLinksConfig GetInAppCartLinksConfig();

        /// <summary>
        /// Gets the configurations for web carts.
        /// </summary>
        /// <returns>Cart configurations for web carts.</returns>
        WebCartLinksConfig GetWebCartLinksConfig();
    }
}
