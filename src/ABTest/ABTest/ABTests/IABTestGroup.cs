namespace MiraLor.TagManager.Providers.ABTests
{
    /// <summary>
    /// Represent a provider for retrieving group of AB test.
    /// </summary>
    public interface IABTestGroup
    {
        /// <summary>
        /// Gets the AB test group of user.
        /// </summary>
        string ABTestGroup { get; }
    }
}
