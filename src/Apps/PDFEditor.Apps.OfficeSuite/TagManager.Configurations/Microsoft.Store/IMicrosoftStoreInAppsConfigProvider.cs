namespace PDFEditorApp.TagManager.Configurations
{
    /// <summary>
    /// Interface for an in-apps provider for the Store in-apps.
    /// </summary>
    public interface IMicrosoftStoreInAppsConfigProvider
    {
        /// <summary>
        /// Gets a holder for the Store in-apps.
        /// </summary>
        MicrosoftStoreInAppsConfiguration GetUwpInAppsConfig();
    }
}
