using OfficeSuite.TagManager.StartupLogin;

namespace MiraLor.TagManager.Providers.StartupLogin
{
    /// <summary>
    /// Startup login configuration provider.
    /// </summary>
    public interface IStartupLoginConfigurationProvider
    {
        /// <summary>
        /// Retrieve the startup login configuration.
        /// </summary>
        /// <returns>Startup login configuration.</returns>
        StartupLoginConfiguration GetStartupLoginConfig();
    }
}
