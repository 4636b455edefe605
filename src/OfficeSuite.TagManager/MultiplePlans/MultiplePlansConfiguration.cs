/*
 * Lists the in-apps of the multiple plans dialog, together with an optional alternative list and a
 * discount code. Both defaults hold three in-apps in the same order: a monthly premium plan, a
 * yearly premium plan and a yearly ultimate plan. In both defaults the alternative list is
 * switched off and empty, and the discount code is null.
 */
namespace OfficeSuite.TagManager.MultiplePlans
{
    /// <summary>
    /// Represents the in-apps of the multiple plans dialog.
    /// </summary>
    public sealed class MultiplePlansConfiguration(IReadOnlyList<string> inApps, bool enableAlternativeInApps, IReadOnlyList<string> alternativeInApps, string? discountCode)
    {
        public IReadOnlyList<string> InApps { get; } = inApps;

        public bool EnableAlternativeInApps { get; } = enableAlternativeInApps;

        public IReadOnlyList<string> AlternativeInApps { get; } = alternativeInApps;

        public string? DiscountCode { get; } = discountCode;

        public static MultiplePlansConfiguration Default { get; } = new(
            [
                "mobistore.mobioffice-premium.win.monthly.9.99.notrial",
                "mobistore.mobioffice-premium.win.yearly.49.99.7d.trial",
                "mobistore.mobioffice-ultimate.win.yearly.99.99.7d.trial",
            ],
            false,
            [],
            null);

        /// <summary>
        /// The winback list keeps the same three plans at about half the default prices, with 9.99
        /// becoming 4.99, 49.99 becoming 24.99 and 99.99 becoming 49.99. It also drops the 7-day
        /// trials, so every in-app here is "notrial".
        /// </summary>
        public static MultiplePlansConfiguration WinbackDefault { get; } = new(
            [
                "mobistore.mobioffice-premium.win.monthly.4.99.notrial",
                "mobistore.mobioffice-premium.win.yearly.24.99.notrial",
                "mobistore.mobioffice-ultimate.win.yearly.49.99.notrial",
            ],
            false,
            [],
            null);
    }
}
