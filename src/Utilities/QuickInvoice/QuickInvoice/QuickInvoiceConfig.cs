namespace MiraLor.TagManager.Providers.QuickInvoice
{
    /// <summary>
    /// Represents a configuration for quick invoice.
    /// </summary>
    /// <param name="isEnabled">Sets whether the QuickInvoice feature is enabled.</param>
    /// <param name="url">Sets the URL for the quick invoice.</param>
    public sealed class QuickInvoiceConfiguration(bool isEnabled, string url)
    {
        /// <summary>
        /// Gets the URL path for the quick invoice.
        /// </summary>
        public const string DefaultUrl = "https://billing.example/";

        /// <summary>
        /// Gets a value indicating whether the quick invoice feature is enabled.
        /// </summary>
        public bool IsEnabled { get; } = isEnabled;

        /// <summary>
        /// Gets the URL of the quick invoice.
        /// </summary>
        public string Url { get; } = url;

        /// <summary>
        /// Gets the default configuration for the <see cref="QuickInvoiceConfiguration"/> class.
        /// It has the feature disabled by default.
        /// </summary>
        public static QuickInvoiceConfiguration Default { get; } = new(false, DefaultUrl);
    }
}
