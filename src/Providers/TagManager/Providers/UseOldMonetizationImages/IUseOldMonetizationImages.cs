namespace MiraLor.TagManager.Providers
{
    /// <summary>
    /// Represents a specific configuration for the old monetization images.
    /// </summary>
    public interface IUseOldMonetizationImages
    {
        /// <summary>
        /// Gets a value indicating whether to use the old monetization images.
        /// </summary>
        bool UseOldMonetizationImages { get; }
    }
}
