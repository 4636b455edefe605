/// <summary>
/// Synchronizer.Apps.Common.TagManager.
/// </summary>
namespace Synchronizer.Apps.Common.TagManager
{
    /// <summary>
    /// Represent a provider for Synchronizer links configuration.
    /// </summary>
    public interface ISynchronizerAppLinksConfigProvider
    {
        /// <summary>
        /// Gets the URL where the user is redirected when trying to view MobiDrive Plans.
        /// </summary>
        /// <returns>Redirect URL.</returns>
        string GetMobiDrivePlansUrl();

        /// <summary>
        /// Gets the URL where the user is redirected when trying to view OfficeSuite Download page.
        /// </summary>
        /// <returns>Redirect URL.</returns>
        string GetOfficeSuiteDownloadUrl();
    }
}
