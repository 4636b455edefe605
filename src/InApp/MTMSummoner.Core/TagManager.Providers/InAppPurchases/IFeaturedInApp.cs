namespace MiraLor.TagManager.Providers.InApps
{
    /// <summary>
    /// Interface for retrieving the featured in-app.
    /// </summary>
    public interface IFeaturedInApp
    {
        /// <summary>
        /// Gets the featured in-app.
        /// </summary>
        /// <returns>The featured in-app.</returns>
        string GetFeaturedInApp();
    }
}
