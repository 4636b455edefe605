using OfficeSuite.TagManager.PurchaseNotification;

namespace MiraLor.TagManager.Providers.PurchaseNotification
{
    /// <summary>
    /// Represents a contract for providing Abandoned Purchase configuration.
    /// </summary>
    public interface IAbandonedPurchaseConfigProvider : IChangeable
    {
        /// <summary>
        /// Gets the Abandoned Purchase configuration.
        /// </summary>
        /// <returns>The configuration for Abandoned Purchase control.</returns>
        AbandonedPurchaseConfiguration GetAbandonedPurchaseConfig();
    }
}
