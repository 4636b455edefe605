namespace OfficeSuite.TagManager.StoreInApp
{
    /// <summary>
    /// Represents the in-apps of the Microsoft Store.
    /// </summary>
    public sealed class MicrosoftStoreMultiInAppsConfiguration
    {
    }
}
