/*
 * Immutable view-mode settings: four switches for view mode and sign-in-to-edit behaviour, each
 * fixed at construction.
 */
namespace OfficeSuite.TagManager.ViewMode
{
    /// <summary>
    /// Represents the configuration of the view mode.
    /// </summary>
    public sealed class ViewModeConfiguration(bool enableViewMode, bool isSignInToEdit, bool isSignInToEditDialogEnabled, bool isSignInToEditImprovementsEnabled) : IViewModeConfiguration
    {
        public bool EnableViewMode { get; } = enableViewMode;

        public bool IsSignInToEdit { get; } = isSignInToEdit;

        public bool IsSignInToEditDialogEnabled { get; } = isSignInToEditDialogEnabled;

        public bool IsSignInToEditImprovementsEnabled { get; } = isSignInToEditImprovementsEnabled;

        /// <summary>
        /// One shared instance with every switch off, so view mode and all sign-in-to-edit
        /// behaviour stay disabled.
        /// </summary>
        public static ViewModeConfiguration Default { get; } = new(false, false, false, false);
    }
}
