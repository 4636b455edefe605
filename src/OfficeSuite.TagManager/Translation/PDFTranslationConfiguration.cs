/*
 * Holds the size and page limits for translating a PDF.
 */
namespace OfficeSuite.TagManager.Translation
{
    /// <summary>
    /// Represents the limits of PDF translation.
    /// </summary>
    public sealed class PDFTranslationConfiguration(long fileSizeLimit, int pagesCountLimit)
    {
        public long FileSizeLimit { get; } = fileSizeLimit;

        public int PagesCountLimit { get; } = pagesCountLimit;

        /// <summary>
        /// The default file size limit is 10 * 1024 * 1024 = 10,485,760, with a limit of 50 pages.
        /// </summary>
        public static PDFTranslationConfiguration Default { get; } = new(10 * 1024 * 1024, 50);
    }
}
