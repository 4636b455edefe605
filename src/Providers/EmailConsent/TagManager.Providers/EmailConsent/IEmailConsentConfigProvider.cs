namespace MiraLor.TagManager.Providers.EmailConsent
{
    /// <summary>
    /// Provides the email consent configuration.
    /// </summary>
    public interface IEmailConsentConfigProvider
    {
        /// <summary>
        /// Gets the countries for the email contact consent.
        /// </summary>
        string EmailConsentCountries { get; }

        /// <summary>
        /// Gets a value indicating whether the email contact consent page should be shown at trial start.
        /// </summary>
        bool IsEmailConsentEnabled { get; }
    }
}
