using MiraLor.TagManager.Providers;
using PDFEditorApp.InApps;

namespace PDFEditorApp.TagManager.Configurations
{
    /// <summary>
    /// Describes an interface for obtaining Promo State configuration.
    /// </summary>
    public interface IPromoStateConfigProvider : IChangeable
    {
        /// <summary>
        /// Retrieves winback config data.
        /// </summary>
        WinBackConfiguration GetWinBackConfig();

        /// <summary>
        /// Updates the winback state.
        /// </summary>
        void UpdateWinbackState(WinbackState winbackState);

        /// <summary>
        /// Updates the Long Term Free User Promo state.
        /// </summary>
        void UpdateLongTermFreeUserPromoState(PDFEditor.Apps.Common.Utils.LongTermFreeUserPromoState longTermFreeUserPromoState);

        /// <summary>
        /// Updates the MobiOffice promo flag.
        /// </summary>
        void UpdateIsMobiOfficePromo(bool isMobiOfficePromo);
    }
}
