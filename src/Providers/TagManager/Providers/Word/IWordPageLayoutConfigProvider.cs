namespace MiraLor.TagManager.Providers.Word
{
    /// <summary>
    /// Represents a contract for a provider for Word page layout configuration.
    /// </summary>
    public interface IWordPageLayoutConfigProvider
    {
        /// <summary>
        /// Gets the Word page layout version.
        /// </summary>
        /// <returns>Version number.</returns>
        int GetWordPageLayoutVersion();
    }
}
