namespace MiraLor.TagManager.Providers.Promotions
{
    /// <summary>
    /// Raises Changed so that consumers read the promotions version again.
    /// </summary>
    public interface IPromotionsVersionConfigProvider : IChangeable
    {
        /// <summary>
        /// Gets the MSConnect promotions version.
        /// </summary>
        /// <returns>Version value or zero.</returns>
        uint GetMsConnectPromotionsVersion();
    }
}
