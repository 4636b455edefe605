namespace OfficeSuite.TagManager.Collaboration
{
    /// <summary>
    /// Represents the configuration of auto-save.
    /// </summary>
    public sealed class AutoSaveConfiguration(bool isEnabled)
    {
        public bool IsEnabled { get; } = isEnabled;

        /// <summary>
        /// Gets the default configuration: auto-save is disabled.
        /// </summary>
        public static AutoSaveConfiguration Default { get; } = new(false);
    }
}
