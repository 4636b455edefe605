using OfficeSuite.TagManager.LoyaltyPromo;

namespace MiraLor.TagManager.Providers.LoyaltyPromo
{
    /// <summary>
    /// Describes an interface for obtaining a Loyalty Promo configuration.
    /// </summary>
    public interface ILoyaltyPromoConfigProvider
    {
        /// <summary>
        /// Method for getting loyalty promo config.
        /// </summary>
        /// <returns>Loyalty promo configurations.</returns>
        LoyaltyPromoConfiguration GetLoyaltyPromoConfig();
    }
}
