namespace PDFCommon.Dialogs.Evrotrust
{
    /// <summary>
    /// Represents a contract for providing an Post Signature Login Route configuration.
    /// </summary>
    public interface IEvrotrustConfigProvider
    {
        /// <summary>
        /// Gets the Post Signature Login Route configuration.
        /// </summary>
        /// <returns>The configuration for the Post Signature Login Route control.</returns>
        EvrotrustConfiguration GetEvrotrustConfiguration();
    }
}
