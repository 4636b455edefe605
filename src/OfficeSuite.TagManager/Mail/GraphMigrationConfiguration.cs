namespace OfficeSuite.TagManager.Mail
{
    /// <summary>
    /// Represents the configuration of the migration to Microsoft Graph.
    /// </summary>
    public sealed class GraphMigrationConfiguration(bool isEnabled)
    {
        public bool IsEnabled { get; } = isEnabled;

        public static GraphMigrationConfiguration Default { get; } = new(false);
    }
}
