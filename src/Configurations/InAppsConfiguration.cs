/*
 * Holds the store product identifiers, the discount code and the paywall switches as immutable
 * get-only properties that are fixed in the constructor. Each string argument that is null is
 * replaced by a built-in identifier, so none of the eight string properties is ever null. The
 * boolean switches are stored exactly as passed, with no default applied here.
 */
namespace PDFEditorApp.TagManager.Configurations
{
    public class InAppsConfiguration
    {
        /// <summary>
        /// Arguments arrive straight from the tag manager in GetInAppsConfig, so any string the tag
        /// manager does not provide comes in as null.
        /// </summary>
        public InAppsConfiguration(string inAppPremium, string inAppOneOff, string inAppUltimate, string discountCode,
            string inAppUltimateForSubscriptionUpgrade,
            bool enableAlternativeInApps,
            string inAppPremiumAlternative,
            string inAppUltimateAlternative,
            string inAppTeams,
            bool usePricelist2026,
            bool useFaceliftedMultiplePlansDialog)
        {
            // Only null triggers the fallback because ?? is used, so an empty or whitespace string
            // from the caller is stored unchanged.
            InAppPremium = inAppPremium ?? "mobistore.mobipdf-premium-windows.win.yearly.49.99.7d.trial";
            InAppOneOff = inAppOneOff ?? "mobistore.mobipdf-lifetime-windows.win.oneoff.99.99";
            InAppUltimate = inAppUltimate ?? "mobistore.mobipdf-ultimate.win.yearly.159.98.7d.trial";
            DiscountCode = discountCode ?? "BIGMNEY2";
            InAppUltimateForSubscriptionUpgrade = inAppUltimateForSubscriptionUpgrade ?? "mobistore.mobipdf-ultimate.win.yearly.80.28.notrial";

            // Booleans have no fallback here, because GetInAppsConfig settles their defaults
            // before it calls this constructor.
            EnableAlternativeInApps = enableAlternativeInApps;
            InAppPremiumAlternative = inAppPremiumAlternative ?? "mobistore.mobipdf-premium-windows.win.monthly.9.99.notrial";
            InAppUltimateAlternative = inAppUltimateAlternative ?? "mobistore.mobipdf-ultimate.win.monthly.15.99.7d.trial";
            InAppTeams = inAppTeams ?? "mobistore.mobipdf-pro-teams.win.yearly.99.99.7d.trial";
            UsePricelist2026 = usePricelist2026;
            UseFaceliftedMultiplePlansDialog = useFaceliftedMultiplePlansDialog;
        }

        public string InAppPremium { get; }
        public string InAppOneOff { get; }
        public string InAppUltimate { get; }
        public string InAppUltimateForSubscriptionUpgrade { get; }
        public string DiscountCode { get; }
        public bool EnableAlternativeInApps { get; }
        public string InAppPremiumAlternative { get; }
        public string InAppUltimateAlternative { get; }
        public string InAppTeams { get; }
        public bool UsePricelist2026 { get; }
        public bool UseFaceliftedMultiplePlansDialog { get; }
    }
}
