/*
 * Builds the help and support link set for the desktop PDF app on top of the shared
 * HelpCenterConfiguration, which receives the two feedback toggles. Each link the tag manager
 * supplies goes through the base helper UseOrDefault with a hard-coded fallback. The feedback
 * survey link is handled separately: when ShouldUseDefault rejects the supplied value, the
 * language code picks one of four survey links.
 */
using System.Net;
using OfficeSuite.TagManager.HelpCenter;

namespace PDFEditorApp.TagManager.Configurations
{
    public class MobiPdfHelpCenterConfiguration : HelpCenterConfiguration
    {
        private const string VideoTutorialsUrlDefaultValue = "https://quarefen.com/mobipdf/video-tutorials?referrer=mobipdf-windows-help-section";
        private const string UserGuideUrlDefaultValue = "https://quarefen.com/mobipdf/user-guide?referrer=mobipdf-windows-help-section";
        private const string BlogUrlDefaultValue = "https://quarefen.com/blog?referrer=mobipdf-windows-help-section";
        private const string HelpCenterRedirectUrlDefaultValue = "https://support.quarefen.com/hc/sections/20794422138653-Windows?platform=windows&product=mobipdf";
        private const string ContactSupportRedirectUrlDefaultValue = "https://support.quarefen.com/hc/requests/new?platform=windows&product=mobipdf";
        private const string ProvideFeedbackUrlDefaultValue = "https://www.surveymonkey.com/r/2D3GJ6Y";
        private const string ProvideFeedbackUrlGermanDefaultValue = "https://www.surveymonkey.com/r/HLWVXLJ";
        private const string ProvideFeedbackUrlFrenchDefaultValue = "https://www.surveymonkey.com/r/S8LLQRB";
        private const string ProvideFeedbackUrlSpanishDefaultValue = "https://www.surveymonkey.com/r/S8V8D67";

        /// <summary>
        /// This is an instance readonly field rather than const because UrlEncode is a method call.
        /// C# runs instance field initializers before the base constructor, so both values are
        /// ready when the constructor body reads them. The redirect target is encoded so that its
        /// own query string survives inside the redirect parameter.
        /// </summary>
        private readonly string HelpCenterUrlDefaultValue =
            "https://accounts.quarefen.com?redirect=" + WebUtility.UrlEncode(HelpCenterRedirectUrlDefaultValue);
        private readonly string ContactSupportUrlDefaultValue =
            "https://accounts.quarefen.com?redirect=" + WebUtility.UrlEncode(ContactSupportRedirectUrlDefaultValue);

        public MobiPdfHelpCenterConfiguration(string videoTutorialsUrl, string userGuideUrl, string helpCenterUrl,
            string blogUrl, string contactSupportUrl, string provideFeedbackUrl,
            string languageCode, string feedbackVideoRecordUrl, bool isInAppFeedbackRecorderEnabled, bool showFeedbackPopOver) :
            base(isInAppFeedbackRecorderEnabled, showFeedbackPopOver)
        {
            // Each tag value is paired with its own fallback, and UseOrDefault decides which of
            // the two is kept.
            VideoTutorialsUrl = UseOrDefault(videoTutorialsUrl, VideoTutorialsUrlDefaultValue);
            UserGuideUrl = UseOrDefault(userGuideUrl, UserGuideUrlDefaultValue);
            HelpCenterUrl = UseOrDefault(helpCenterUrl, HelpCenterUrlDefaultValue);
            BlogUrl = UseOrDefault(blogUrl, BlogUrlDefaultValue);
            ContactSupportUrl = UseOrDefault(contactSupportUrl, ContactSupportUrlDefaultValue);

            // The raw tag value is stored first so that ShouldUseDefault can test it before a
            // language-specific fallback replaces it.
            ProvideFeedbackUrl = provideFeedbackUrl;

            FeedbackVideoRecordUrl = UseOrDefault(feedbackVideoRecordUrl, "https://feedback.quarefen.com/record/request?requester-uuid=8152481f-c76e-5e34-83b6-ccf46106bc5e&conversation-name=Record+your+feedback");

            // When the supplied feedback URL is accepted, languageCode is ignored entirely.
            if (ShouldUseDefault(ProvideFeedbackUrl))
            {
                // Matching is exact and case-sensitive: "de-DE" selects the German survey, while
                // "de", "de-AT" or a null code all fall through to the default survey.
                switch (languageCode)
                {
                    case "de-DE":
                        ProvideFeedbackUrl = ProvideFeedbackUrlGermanDefaultValue;
                        break;
                    case "fr-FR":
                        ProvideFeedbackUrl = ProvideFeedbackUrlFrenchDefaultValue;
                        break;
                    case "es-ES":
                        ProvideFeedbackUrl = ProvideFeedbackUrlSpanishDefaultValue;
                        break;
                    default:
                        ProvideFeedbackUrl = ProvideFeedbackUrlDefaultValue;
                        break;
                }

            }
        }
    }
}
