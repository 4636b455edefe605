using OfficeSuite.TagManager.Mail;

namespace MiraLor.TagManager.Providers.GraphMigration
{
    /// <summary>
    /// Represent a provider for Graph API migrations configuration.
    /// </summary>
    public interface IGraphMigrationConfigProvider
    {
        /// <summary>
        /// Gets the graph configuration.
        /// </summary>
        /// <returns>Graph configuration.</returns>
        GraphMigrationConfiguration GetGraphMigrationConfig();
    }
}
