namespace OfficeSuite.TagManager.PersonalPromo
{
    /// <summary>
    /// Represents the configuration of a personal promotion.
    /// </summary>
    public sealed class PersonalPromoConfiguration(bool isEnabled, string discountCode, int discountPercentage, IEnumerable<int> promotionalDays)
    {
        public bool IsEnabled { get; } = isEnabled;

        public string DiscountCode { get; } = discountCode;

        public int DiscountPercentage { get; } = discountPercentage;

        public IEnumerable<int> PromotionalDays { get; } = promotionalDays;

        /// <summary>
        /// Gets the default configuration: disabled, with no promotional days.
        /// </summary>
        public static PersonalPromoConfiguration Default { get; } = new(false, string.Empty, 0, []);
    }
}
