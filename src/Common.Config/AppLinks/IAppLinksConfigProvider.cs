namespace MiraLor.TagManager.Providers.AppLinks
{
    /// <summary>
    /// A provider of informational website URLs.
    /// </summary>
    public interface IAppLinksConfigProvider
    {
        /// <summary>
        /// Gets the URL for the sign in account URL.
        /// </summary>
        /// <returns>The URL for the account dashboard page.</returns>
        string GetAccountDashboardUrl();

        /// <summary>
        /// Gets the URL for the download URL.
        /// </summary>
        /// <returns>The URL for the MobiDrive page.</returns>
        string GetMobiDriveDownloadUrl();

        /// <summary>
        /// Gets the URL for the contact support URL.
        /// </summary>
        /// <returns>The URL for the contact support page.</returns>
        string GetContactSupportUrl();

        /// <summary>
        /// Gets the URL for the what is new URL.
        /// </summary>
        /// <returns>The URL for the what is new page.</returns>
        string GetWhatIsNewUrl();
    }
}
