/*
 * Holds the settings of a fallback offer: an on/off switch, two day thresholds and the in-app it
 * offers. There are three built-in defaults, one per product, all disabled with thresholds of 14
 * and 30 days. They differ only in the fallback in-app.
 */
namespace OfficeSuite.TagManager.FallbackPromo
{
    /// <summary>
    /// Represents the configuration of the fallback offer.
    /// </summary>
    public sealed class FallbackOfferConfiguration(bool isEnabled, int installedDateThresholdInDays, int lastSeenDateThresholdInDays, string fallbackFeature)
    {
        public bool IsEnabled { get; } = isEnabled;

        public int InstalledDateThresholdInDays { get; } = installedDateThresholdInDays;

        public int LastSeenDateThresholdInDays { get; } = lastSeenDateThresholdInDays;

        /// <summary>
        /// This is an in-app identifier; each default names a yearly in-app without a trial.
        /// </summary>
        public string FallbackFeature { get; } = fallbackFeature;

        public static FallbackOfferConfiguration DefaultMobiOffice { get; } = new(false, 14, 30, "mobistore.mobioffice-premium.win.yearly.29.99.notrial");

        public static FallbackOfferConfiguration DefaultMobiPDF { get; } = new(false, 14, 30, "mobistore.mobipdf-premium-windows.win.yearly.29.99.notrial");

        public static FallbackOfferConfiguration DefaultMobiDrive { get; } = new(false, 14, 30, "mobistore.mobidrive-basic.win.yearly.9.99.notrial");
    }
}
