/*
 * Holds the key and limits for mail translation. The default allows 5000 symbols per mail and
 * 50000 per user, which is ten times the per-mail limit.
 */
namespace OfficeSuite.TagManager.Mail
{
    /// <summary>
    /// Represents the configuration of mail translations.
    /// </summary>
    public sealed class MailTranslationsConfiguration(string apiKey, int maxSymbolsPerMail, int maxSymbolsPerUser)
    {
        public string ApiKey { get; } = apiKey;

        public int MaxSymbolsPerMail { get; } = maxSymbolsPerMail;

        public int MaxSymbolsPerUser { get; } = maxSymbolsPerUser;

        public static MailTranslationsConfiguration Default { get; } = new(string.Empty, 5000, 50000);
    }
}
