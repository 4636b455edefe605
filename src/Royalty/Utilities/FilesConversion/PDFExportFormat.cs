namespace MiraLor.Utils.FilesConversion
{
    /// <summary>
    /// Represents export pdf formats.
    /// </summary>
    public enum PDFExportFormat
    {
        /// <summary>
        /// Represent export to DOC format.
        /// </summary>
        DOC,

        /// <summary>
        /// Represent export to XLS format.
        /// </summary>
        XLS,

        /// <summary>
        /// Represent export to ePub format.
        /// </summary>
        EPUB,

        /// <summary>
        /// Represent export to DOCX format.
        /// </summary>
        DOCX,

        /// <summary>
        /// Represent export to XLSX format.
        /// </summary>
        XLSX
    }
}
