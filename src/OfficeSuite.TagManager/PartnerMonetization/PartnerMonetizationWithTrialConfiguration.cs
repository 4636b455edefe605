/*
 * Holds the settings used to monetize a partner's users during a trial: an upgrade URL, the trial
 * in-app, and two discount tiers. Each tier has a threshold of remaining trial days, a percentage
 * and a code. Empty sets every string to empty and every number to 0.
 */
namespace OfficeSuite.TagManager.PartnerMonetization
{
    /// <summary>
    /// Represents the monetization of a partner's users, with a trial.
    /// </summary>
    public sealed class PartnerMonetizationWithTrialConfiguration(string upgradeUrl, string trialInApp, int trialRemainingDaysHighSeverityThreshold, int trialRemainingDaysNormalSeverityThreshold, int highDiscountPercent, string highDiscountCode, int normalDiscountPercent, string normalDiscountCode)
    {
        public string UpgradeUrl { get; } = upgradeUrl;

        public string TrialInApp { get; } = trialInApp;

        /// <summary>
        /// In the partner default, the high tier's threshold is 3 days, lower than the normal
        /// tier's 7, while its discount of 50 percent is larger than the normal tier's 30.
        /// </summary>
        public int TrialRemainingDaysHighSeverityThreshold { get; } = trialRemainingDaysHighSeverityThreshold;

        public int TrialRemainingDaysNormalSeverityThreshold { get; } = trialRemainingDaysNormalSeverityThreshold;

        public int HighDiscountPercent { get; } = highDiscountPercent;

        public string HighDiscountCode { get; } = highDiscountCode;

        public int NormalDiscountPercent { get; } = normalDiscountPercent;

        public string NormalDiscountCode { get; } = normalDiscountCode;

        public static PartnerMonetizationWithTrialConfiguration Empty { get; } = new(string.Empty, string.Empty, 0, 0, 0, string.Empty, 0, string.Empty);

        /// <summary>
        /// In this default, each discount code ends in its own percentage, 50 and 30, which matches
        /// the two percent fields.
        /// </summary>
        public static PartnerMonetizationWithTrialConfiguration DalmezaDefault { get; } = new(
            "https://quarefen.com/mobioffice/partner/dalmeza/upgrade",
            "mobistore.mobioffice-premium.win.yearly.49.99.30d.trial",
            3,
            7,
            50,
            "DALMEZA50",
            30,
            "DALMEZA30");
    }
}
