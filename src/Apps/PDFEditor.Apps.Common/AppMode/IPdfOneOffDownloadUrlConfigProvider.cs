namespace PDFEditor.Apps.Common.AppMode
{
    /// <summary>
    /// Represents a contract for providing an One-Off download URL provider.
    /// </summary>
    public interface IOneOffDownloadUrlConfigProvider
    {
        /// <summary>
        /// Gets the download URL of one-off edition.
        /// </summary>
        string GetOneOffDownloadUrl(string oneOffEdition);
    }
}
