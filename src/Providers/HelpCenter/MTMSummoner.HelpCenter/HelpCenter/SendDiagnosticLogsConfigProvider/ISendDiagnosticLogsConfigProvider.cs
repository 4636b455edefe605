namespace MiraLor.TagManager.Providers.HelpCenter
{
    /// <summary>
    /// Represents a contract for accessing the send diagnostic logs configuration at runtime.
    /// </summary>
    public interface ISendDiagnosticLogsConfigProvider : IChangeable
    {
        /// <summary>
        /// Gets a value indicating whether the send diagnostic logs is enabled.
        /// </summary>
        bool IsSendDiagnosticLogsEnabled();
    }
}
