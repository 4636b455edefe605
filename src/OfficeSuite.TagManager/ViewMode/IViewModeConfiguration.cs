namespace OfficeSuite.TagManager.ViewMode
{
    /// <summary>
    /// The configuration of the view mode.
    /// </summary>
    public interface IViewModeConfiguration
    {
        bool EnableViewMode { get; }

        bool IsSignInToEdit { get; }

        bool IsSignInToEditDialogEnabled { get; }

        bool IsSignInToEditImprovementsEnabled { get; }
    }
}
