using System.Collections.Generic;

namespace MiraLor.TagManager.Providers.InApps
{
    /// <summary>
    /// Interface for retrieving information about available in-apps.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Consumers that retrieve in-apps from a <see cref="IInApps"/> should
    /// NEVER cache and hold the in-apps themselves. They should only keep the
    /// instance to the provider to access the latest version of the in-apps
    /// when needed.
    ///
    /// In-app sets change over time as they get added or removed. Due to that
    /// a consumer should be prepared for situations where a specific in-app
    /// may not be present anymore.
    /// </para>
    /// </remarks>
    public interface IInApps : IChangeable, IFeaturedInApp
    {
        /// <summary>
        /// Collection of available in-apps.
        /// </summary>
        IEnumerable<string> InApps();
    }
}
