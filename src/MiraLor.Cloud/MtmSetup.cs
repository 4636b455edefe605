namespace MiraLor.Cloud
{
    /// <summary>
    /// The setup of the tag manager: its container and the data-layer variables.
    /// </summary>
    public sealed class MtmSetup(string? fileName, long? containerVersion, IReadOnlyDictionary<string, string> variables)
    {
        public string? FileName { get; } = fileName;

        public long? ContainerVersion { get; } = containerVersion;

        public IReadOnlyDictionary<string, string> Variables { get; } = variables;
    }
}
