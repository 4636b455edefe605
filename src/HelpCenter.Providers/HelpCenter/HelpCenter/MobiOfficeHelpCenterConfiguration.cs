using System.Net;

namespace MiraLor.TagManager.Providers.HelpCenter
{
    /// <summary>
    /// Represents a configuration for MobiOffice Help Center.
    /// </summary>
    public class MobiOfficeHelpCenterConfiguration : OfficeSuite.TagManager.HelpCenter.HelpCenterConfiguration
    {
        /// <summary>
        /// The redirect targets are encoded so that their own ? and &amp; stay inside the redirect
        /// parameter. For example, &amp; becomes %26, so product=mobioffice is not read as a
        /// parameter of the outer URL.
        /// </summary>
        private static readonly string HelpCenterUrlDefaultValue = $"https://accounts.quarefen.com?redirect={WebUtility.UrlEncode(HelpCenterRedirectUrl)}";
        private static readonly string BlogUrlDefaultValue = $"https://accounts.quarefen.com?redirect={WebUtility.UrlEncode(BlogRedirectUrlDefaultValue)}";
        /// <summary>
        /// This field is public, so the contact support default can be used outside this class.
        /// </summary>
        public static readonly string DefaultContactSupportUrl = $"https://accounts.quarefen.com?redirect={WebUtility.UrlEncode(ContactSupportRedirectUrl)}";
        /// <summary>
        /// These redirect targets are const, so the static fields above can use them even though
        /// they are declared later. If they became static readonly, the fields above would read
        /// them before they are assigned.
        /// </summary>
        private const string BlogRedirectUrlDefaultValue = "https://quarefen.com/blog?platform=windows&product=mobioffice";
        private const string ProvideFeedbackUrlDefaultValue = "https://www.surveymonkey.com/r/RJM7DMK";
        private const string HelpCenterRedirectUrl = "https://support.quarefen.com/hc?platform=windows&product=mobioffice";
        private const string ContactSupportRedirectUrl = "https://support.quarefen.com/hc/requests/new?platform=windows&product=mobioffice";
        /// <summary>
        /// Initializes a new instance of the <see cref="MobiOfficeHelpCenterConfiguration"/> class.
        /// </summary>
        /// <param name="helpCenterUrl">Help Center URL used for sign in redirect.</param>
        /// <param name="blogUrl">Blog URL used for sign in redirect.</param>
        /// <param name="contactSupportUrl">Contact Support URL used for sign in redirect.</param>
        /// <param name="provideFeedbackUrl">Send Feedback URL.</param>
        /// <param name="feedbackVideoRecordUrl">Send Feedback URL of video.</param>
        public MobiOfficeHelpCenterConfiguration(
            string helpCenterUrl,
            string blogUrl,
            string contactSupportUrl,
            string provideFeedbackUrl,
            string feedbackVideoRecordUrl,
            bool isInAppFeedbackRecorderEnabled,
            bool showFeedbackPopOver)
            : base(isInAppFeedbackRecorderEnabled, showFeedbackPopOver)
        {
            // Each argument is paired with its own built-in default.
            this.HelpCenterUrl = UseOrDefault(helpCenterUrl, HelpCenterUrlDefaultValue);
            this.BlogUrl = UseOrDefault(blogUrl, BlogUrlDefaultValue);
            this.ContactSupportUrl = UseOrDefault(contactSupportUrl, DefaultContactSupportUrl);
            this.ProvideFeedbackUrl = UseOrDefault(provideFeedbackUrl, ProvideFeedbackUrlDefaultValue);
            this.FeedbackVideoRecordUrl = UseOrDefault(feedbackVideoRecordUrl, "https://feedback.quarefen.com/record/request?requester-uuid=8152481f-c76e-5e34-83b6-ccf46106bc5e&conversation-name=Record+your+feedback");
        }
    }
}
