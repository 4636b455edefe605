using OfficeSuite.TagManager.Mail;

namespace MiraLor.TagManager.Providers.MailTranslations
{
    /// <summary>
    /// Represents a contract for providing the Mail translation configuration.
    /// </summary>
    public interface IMailTranslationsConfigurationProvider
    {
        /// <summary>
        /// Gets the translation configuration.
        /// </summary>
        /// <returns>Configuration with separated languages by ";".</returns>
        MailTranslationsConfiguration GetMailTranslationsConfig();
    }
}
