namespace OfficeSuite.TagManager.Save
{
    /// <summary>
    /// Represents the configuration of saving.
    /// </summary>
    public sealed class SaveConfiguration(bool isSaveWithWatermarkEnabled) : ISaveConfiguration
    {
        public bool IsSaveWithWatermarkEnabled { get; } = isSaveWithWatermarkEnabled;
    }
}
