namespace MiraLor.TagManager.Providers.QuickInvoice
{
    /// <summary>
    /// Represents a QuickInvoice configuration provider.
    /// </summary>
    public interface IQuickInvoiceConfigProvider : IChangeable
    {
        /// <summary>
        /// Gets the QuickInvoice configuration.
        /// </summary>
        /// <returns>The configuration for QuickInvoice.</returns>
        QuickInvoiceConfiguration GetQuickInvoiceConfiguration();
    }
}
