/*
 * Immutable Microsoft Store counterpart of the in-app product set: three identifiers, each
 * replaced by a built-in store identifier when its argument is null. The premium value arrives
 * through the personalInApp parameter.
 */
namespace PDFEditorApp.TagManager.Configurations
{
    public class MicrosoftStoreInAppsConfiguration
    {
        public MicrosoftStoreInAppsConfiguration(string personalInApp, string ultimateInApp, string oneOffInApp)
        {
            PremiumInApp = personalInApp ?? "msstore.mobipdf-premium-windows.win.yearly.49.99.7d.trial";
            UltimateInApp = ultimateInApp ?? "msstore.mobipdf-ultimate.win.yearly.160.56.7d.trial";
            OneOffInApp = oneOffInApp ?? "msstore.mobipdf-desktop-windows.win.oneoff.99.99";
        }

        public string PremiumInApp { get; }
        public string OneOffInApp { get; }
        public string UltimateInApp { get; }
    }
}
