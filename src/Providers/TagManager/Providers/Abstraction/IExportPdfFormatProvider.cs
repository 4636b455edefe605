using MiraLor.Utils.FilesConversion;

/// <summary>
/// TagManager.Providers.Abstraction.
/// </summary>
namespace MiraLor.TagManager.Providers
{
    /// <summary>
    /// Represent contract for providing export pdf format.
    /// </summary>
    public interface IExportPdfFormatProvider
    {
        /// <summary>
        /// Gets export to word enum value.
        /// </summary>
        /// <returns>Pdf export format value string.</returns>
        string GetExportToWordFormat();

        /// <summary>
        /// Gets the export to Excel format as a string, like the Word method above.
        /// </summary>
        string GetExportToExcelFormat();
    }
}
