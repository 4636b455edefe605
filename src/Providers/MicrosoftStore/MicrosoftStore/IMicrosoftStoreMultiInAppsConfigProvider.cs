using OfficeSuite.TagManager.StoreInApp;

namespace MiraLor.TagManager.Providers.InApps
{
    /// <summary>
    /// Interface for an in-apps provider for the Store in-apps.
    /// </summary>
    public interface IMicrosoftStoreMultiInAppsConfigProvider
    {
        /// <summary>
        /// Gets a holder for the Store in-apps.
        /// </summary>
        MicrosoftStoreMultiInAppsConfiguration GetUwpMultiInAppsConfig();
    }
}
