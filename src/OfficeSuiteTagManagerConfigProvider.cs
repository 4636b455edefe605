/*
 * Supplies configuration values for mail translations, graph migration, download links, email
 * consent, proofing and the help center, each read from a tag-manager store with a built-in
 * fallback when the key is absent. Most getters query the inherited MsTagManager directly, while
 * the mail-translation and help-center getters read from whichever ITagManagerReader the caller
 * passes in. The download-link getters turn stored templates into links for the current
 * web-supported language.
 */
using QuareFen.Core.Contracts.Interfaces;
using OfficeSuite.TagManager.HelpCenter;
using OfficeSuite.TagManager.Mail;
using OfficeSuite.TagManager.MsTagManager.Types;
using OfficeSuite.TagManager.ProofingOptions;
using System;

namespace MiraLor.TagManager.Providers
{
    /// <summary>
    /// Subclasses call these protected getters to assemble their own configuration objects.
    /// </summary>
    public abstract class OfficeSuiteTagManagerConfigProvider : TagManagerConfigProvider
    {
        public OfficeSuiteTagManagerConfigProvider(
            Func<QuareFen.Core.Contracts.Owned<OfficeSuite.TagManager.MsTagManager.Types.ITagManagerProxy>> createMsTagManager,
            IDispatcher dispatcher,
            IQuarefenRegistries registries,
            IFourLetterLanguageProvider languageProvider,
            ILogger logger)
            : base(createMsTagManager, dispatcher, registries, languageProvider, logger, true)
        {
        }

        /// <summary>
        /// Calls the getter on every access, so each read goes back to the tag manager and nothing
        /// is cached.
        /// </summary>
        public string EmailConsentCountries => GetEmailConsentCountries();

        public bool IsEmailConsentEnabled => GetIsEmailConsentEnabled();

        protected MailTranslationsConfiguration GetMailTranslationsConfigOrDefault(ITagManagerReader tagManager)
        {
            // The three reads are joined with &&, so every key must be present. If any one is
            // missing, the values already read are discarded and Default is returned.
            if (tagManager.TryGetString("mailTranslationsApiKey", out string apiKey) &&
                tagManager.TryGetInt("mailTranslationsMaxSymbolsPerMail", out int maxSymbolsPerMail) &&
                tagManager.TryGetInt("mailTranslationsMaxSymbolsPerUser", out int maxSymbolsPerUser))
            {
                return new MailTranslationsConfiguration(apiKey, maxSymbolsPerMail, maxSymbolsPerUser);
            }

            return MailTranslationsConfiguration.Default;
        }

        protected GraphMigrationConfiguration GetGraphMigrationConfigOrDefault()
        {
            // A stored value is used whether it is true or false. Default is returned only when
            // the key cannot be read as a bool.
            if (MsTagManager.TryGetBool("graphMigrationEnabled", out bool isEnabled))
            {
                return new GraphMigrationConfiguration(isEnabled);
            }

            return GraphMigrationConfiguration.Default;
        }

        protected string GetPdfExtraDirectDownloadUrlOrDefault()
        {
            if (MsTagManager.TryGetString("pdfExtraDirectDownloadUrl", out string pdfExtraDirectDownloadUrl))
            {
                return pdfExtraDirectDownloadUrl;
            }

            // This fixed link is used when no pdfExtraDirectDownloadUrl value is stored.
            return "https://pdf-editor.example/download?utm_campaign=pdf_reader_premium_user&utm_medium=windows_pdf_reader&utm_source=banner&referrer=PDF_Reader_Premium_User_Banner";
        }

        protected string GetPdfExtraDownloadUrlOrDefault()
        {
            if (MsTagManager.TryGetString("pdfExtraDownloadUrl", out string pdfExtraDownloadUrl))
            {
                return pdfExtraDownloadUrl;
            }

            return "https://pdf-editor.example/download";
        }

        protected string GetOfficeSuite2020DownloadUrlOrDefault()
        {
            // The language code is fetched before the lookup so that both the stored-template
            // branch and the fallback use the same code.
            string webSupportedLanguageCode = GetWebSupportedLanguageCode();

            if (MsTagManager.TryGetString("officesuite2020DownloadUrl", out string officeSuite2020DownloadUrl))
            {
                // The stored value is a format template with the language code as {0}. For
                // example, a template ending in /{0}/download-2020 and the code de give a link
                // ending in /de/download-2020. A template without {0} comes back unchanged.
                return string.Format(officeSuite2020DownloadUrl, webSupportedLanguageCode);
            }

            return "https://office-app.example/" + webSupportedLanguageCode + "/download-2020";
        }

        protected string GetOfficeSuite2021DownloadUrlOrDefault()
        {
            string webSupportedLanguageCode = GetWebSupportedLanguageCode();

            if (MsTagManager.TryGetString("officesuite2021DownloadUrl", out string officeSuite2021DownloadUrl))
            {
                // Formats the 2021 template in the same way as the 2020 one above.
                return string.Format(officeSuite2021DownloadUrl, webSupportedLanguageCode);
            }

            return "https://office-app.example/" + webSupportedLanguageCode + "/download-2021";
        }

        protected string GetOfficeSuitePlansWhenDownloadOneOffUrlOrDefault()
        {
            string webSupportedLanguageCode = GetWebSupportedLanguageCode();

            if (MsTagManager.TryGetString("officeSuitePlansWhenDownloadOneOffUrl", out string officeSuitePlansWhenDownloadOneOffUrl))
            {
                // Formats the plans-page template in the same way, with {0} replaced by the
                // language code.
                return string.Format(officeSuitePlansWhenDownloadOneOffUrl, webSupportedLanguageCode);
            }

            return "https://office-app.example/" + webSupportedLanguageCode + "/plans?referrer=downloadoneoff";
        }

        protected string GetEmailConsentCountries()
        {
            if (MsTagManager.TryGetString("emailConsentCountries", out string emailConsentCountries))
            {
                return emailConsentCountries;
            }

            // The fallback is a semicolon-separated list of two-letter country codes, used when no
            // emailConsentCountries value is stored.
            return "AT;BE;BG;HR;CY;CZ;DK;EE;FI;FR;DE;GR;HU;IE;IT;LV;LT;LU;MT;NL;PL;PT;RO;SK;SI;ES;SE;GB";
        }

        protected bool GetIsEmailConsentEnabled()
        {
            if (MsTagManager.TryGetBool("emailConsentEnabled", out bool emailConsentEnabled))
            {
                return emailConsentEnabled;
            }

            // Email consent is off unless the tag manager explicitly stores a value for it.
            return false;
        }

        protected ProofingOptionsConfiguration GetProofingOptionsConfigOrDefault()
        {
            // The key name here is capitalized, unlike the other keys read in this class.
            if (MsTagManager.TryGetString("HunspellDictionariesUrl", out string hunspellDictionariesUrl))
            {
                return new ProofingOptionsConfiguration(hunspellDictionariesUrl);
            }

            return ProofingOptionsConfiguration.Default;
        }

        protected HelpCenterConfiguration GetHelpCenterConfigOrDefault(ITagManagerReader tagManager)
        {
            // The contact-support link is resolved with its own fallback logic, keyed by
            // "mobioffice".
            string contactSupportUrl = GetContactSupportUrlOrDefault(tagManager, "mobioffice");
            // The success flags of these four reads are ignored, so whatever each call leaves in
            // its out variable is passed on to the configuration unchecked.
            tagManager.TryGetString("blogUrl", out string blogUrl);
            tagManager.TryGetString("provideFeedbackUrl", out string feedbackUrl);
            tagManager.TryGetString("helpCenterUrl", out string helpCenterUrl);
            tagManager.TryGetString("feedbackVideoRecordUrl", out string feedbackVideoRecordUrl);

            return new HelpCenter.MobiOfficeHelpCenterConfiguration(
                helpCenterUrl,
                blogUrl,
                contactSupportUrl,
                feedbackUrl,
                feedbackVideoRecordUrl,
                IsInAppFeedbackRecorderEnabledOrDefault(tagManager),
                ShowFeedbackPopOverOrDefault(tagManager));
        }
    }
}
