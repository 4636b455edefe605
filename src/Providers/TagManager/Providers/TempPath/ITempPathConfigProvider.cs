namespace MiraLor.TagManager.Providers
{
    /// <summary>
    /// Represents contract for getting access to the temporary path configuration.
    /// </summary>
    public interface ITempPathConfigProvider
    {
        /// <summary>
        /// Gets a value indicating whether the UWP app shall use its own local state for temporary files.
        /// </summary>
        bool UsePackageTemp();
    }
}
