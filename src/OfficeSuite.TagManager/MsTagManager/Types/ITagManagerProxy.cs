namespace OfficeSuite.TagManager.MsTagManager.Types
{
    /// <summary>
    /// The tag manager: its values, its data layer and its container.
    /// </summary>
    public interface ITagManagerProxy : ITagManagerReader
    {
        /// <summary>
        /// Raised when the values may have changed.
        /// </summary>
        event EventHandler Changed;

        /// <summary>
        /// Gets a reader of the values at this moment.
        /// </summary>
        ITagManagerReader Snapshot();

        /// <summary>
        /// Gets a reader of the values as if the data-layer variable had that value; nothing is stored.
        /// </summary>
        ITagManagerReader Snapshot(string variableName, string variableValue);

        /// <summary>
        /// Gets the data-layer variables.
        /// </summary>
        IEnumerable<KeyValuePair<string, string>> GetDataLayerVariables();

        /// <summary>
        /// Sets a data-layer variable.
        /// </summary>
        void UpdateDataLayerVariable(string variableName, string value);

        /// <summary>
        /// Gets the version of the container that the values come from.
        /// </summary>
        bool TryGetContainerVersion(out long version);
    }
}
