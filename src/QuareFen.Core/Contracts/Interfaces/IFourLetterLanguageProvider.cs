namespace QuareFen.Core.Contracts.Interfaces
{
    /// <summary>
    /// Provides the application's language as a four-letter code.
    /// </summary>
    public interface IFourLetterLanguageProvider
    {
        /// <summary>
        /// Gets the language code, like <c>en-US</c>.
        /// </summary>
        string Code { get; }
    }
}
