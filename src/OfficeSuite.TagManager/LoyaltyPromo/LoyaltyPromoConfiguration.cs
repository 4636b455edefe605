/*
 * Holds the settings of a loyalty promotion. Both product defaults are disabled, with a 30-day
 * dialog frequency and a 365-day threshold for old subscriptions. They differ only in the
 * promotion URL.
 */
namespace OfficeSuite.TagManager.LoyaltyPromo
{
    /// <summary>
    /// Represents the configuration of the loyalty promotion.
    /// </summary>
    public sealed class LoyaltyPromoConfiguration(bool isEnabled, int dialogFrequencyDays, int oldSubscriptionThresholdDays, string promoUrl, string discountPercentage)
    {
        public bool IsEnabled { get; } = isEnabled;

        public int DialogFrequencyDays { get; } = dialogFrequencyDays;

        public int OldSubscriptionThresholdDays { get; } = oldSubscriptionThresholdDays;

        public string PromoUrl { get; } = promoUrl;

        /// <summary>
        /// This is a string, not a number; both defaults hold "50".
        /// </summary>
        public string DiscountPercentage { get; } = discountPercentage;

        public static LoyaltyPromoConfiguration DefaultMobiOffice { get; } = new(false, 30, 365, "https://quarefen.com/mobioffice/loyalty", "50");

        public static LoyaltyPromoConfiguration DefaultMobiPDF { get; } = new(false, 30, 365, "https://quarefen.com/mobipdf/loyalty", "50");
    }
}
