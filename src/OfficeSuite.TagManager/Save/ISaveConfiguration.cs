namespace OfficeSuite.TagManager.Save
{
    /// <summary>
    /// The configuration of saving.
    /// </summary>
    public interface ISaveConfiguration
    {
        bool IsSaveWithWatermarkEnabled { get; }
    }
}
