using OfficeSuite.TagManager.UserResearch;

namespace MiraLor.TagManager.Providers.UserResearch
{
    /// <summary>
    /// Represents a provider for providing the user research configuration.
    /// </summary>
    public interface IUserResearchConfigurationProvider : IChangeable
    {
        /// <summary>
        /// Retrieve the user research configuration.
        /// </summary>
        /// <returns>User research configuration.</returns>
        UserResearchConfiguration GetUserResearchConfig();
    }
}
