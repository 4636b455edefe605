using OfficeSuite.TagManager.MsiMigration;

namespace MiraLor.TagManager.Providers
{
    /// <summary>
    /// Provides configuration for MSI migration cleanup.
    /// </summary>
    public interface IMsiMigrationCleanupConfigProvider
    {
        /// <summary>
        /// Gets the migration cleanup configuration.
        /// </summary>
        /// <returns>MSI migration cleanup configuration.</returns>
        MsiMigrationCleanupConfig GetMigrationCleanupConfig();
    }
}
