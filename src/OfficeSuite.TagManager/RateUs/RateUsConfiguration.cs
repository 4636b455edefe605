/*
 * Holds every setting of the rate us dialog as read-only values fixed at construction. It covers
 * the on/off switch, the customer type and survey version, and thresholds for delay, launches,
 * saved and opened documents and inactivity. It also covers hide periods after a close or a
 * rating, the review site, the negative and positive-anonymous URLs with their per-platform
 * variants, and two link-validity flags. Default is disabled and leaves every URL empty.
 * OfficeHappyFlowDefault is also disabled but fully set up: survey version 1, a 3-day delay, 5
 * launches and both validity flags true.
 */
using OfficeSuite.TagManager.HappyFlow;

namespace OfficeSuite.TagManager.RateUs
{
    /// <summary>
    /// Represents the configuration of the rate us dialog; -1 and 0 mean "not configured" and are kept as given.
    /// </summary>
    public sealed class RateUsConfiguration(
        bool isEnabled,
        CustomerType customerType,
        int surveyVersion,
        int delayDays,
        string rateUsNegativeUrl,
        ReviewProvider reviewProvider,
        string rateUsPositiveAnonymousUrl,
        int productLaunches,
        int doNotShowAfterCloseDays,
        int doNotShowAfterPositiveRateDays,
        int doNotShowAfterNegativeRateDays,
        int showAfterSavedDocumentsCount,
        int showAfterOpenedDocumentsCount,
        int showAfterOpenedDocumentInactivitySeconds,
        string rateUsNegativeUrlWpf,
        string rateUsNegativeUrlUwp,
        string rateUsNegativeUrlAmazon,
        string rateUsPositiveAnonymousUrlWpf,
        bool hasValidUwpRateUsLink,
        bool hasValidAmazonRateUsLink)
    {
        /// <summary>
        /// OfficeHappyFlowDefault uses this one value for the general negative URL and for its WPF,
        /// UWP and Amazon variants, so changing it changes all four.
        /// </summary>
        private const string OfficeNegativeUrl = "https://www.surveymonkey.com/r/RJM7DMK";
        /// <summary>
        /// OfficeHappyFlowDefault uses this value for both the general and the WPF positive
        /// anonymous URL.
        /// </summary>
        private const string OfficePositiveAnonymousUrl = "https://www.g2.com/products/mobioffice/take_survey";

        public bool IsEnabled { get; } = isEnabled;

        public CustomerType CustomerType { get; } = customerType;

        public int SurveyVersion { get; } = surveyVersion;

        public int DelayDays { get; } = delayDays;

        public string RateUsNegativeUrl { get; } = rateUsNegativeUrl;

        public ReviewProvider ReviewProvider { get; } = reviewProvider;

        public string RateUsPositiveAnonymousUrl { get; } = rateUsPositiveAnonymousUrl;

        public int ProductLaunches { get; } = productLaunches;

        /// <summary>
        /// Both built-ins set this hide period and the next two to -1.
        /// </summary>
        public int DoNotShowAfterCloseDays { get; } = doNotShowAfterCloseDays;

        public int DoNotShowAfterPositiveRateDays { get; } = doNotShowAfterPositiveRateDays;

        public int DoNotShowAfterNegativeRateDays { get; } = doNotShowAfterNegativeRateDays;

        /// <summary>
        /// Both built-ins set this count and the next two to 0.
        /// </summary>
        public int ShowAfterSavedDocumentsCount { get; } = showAfterSavedDocumentsCount;

        public int ShowAfterOpenedDocumentsCount { get; } = showAfterOpenedDocumentsCount;

        public int ShowAfterOpenedDocumentInactivitySeconds { get; } = showAfterOpenedDocumentInactivitySeconds;

        public string RateUsNegativeUrlWpf { get; } = rateUsNegativeUrlWpf;

        public string RateUsNegativeUrlUwp { get; } = rateUsNegativeUrlUwp;

        public string RateUsNegativeUrlAmazon { get; } = rateUsNegativeUrlAmazon;

        public string RateUsPositiveAnonymousUrlWpf { get; } = rateUsPositiveAnonymousUrlWpf;

        /// <summary>
        /// This is true only in OfficeHappyFlowDefault, which is also the only built-in where the
        /// UWP negative URL is set.
        /// </summary>
        public bool HasValidUwpRateUsLink { get; } = hasValidUwpRateUsLink;

        /// <summary>
        /// As with the UWP flag, this is true only in OfficeHappyFlowDefault, where the Amazon
        /// negative URL is filled.
        /// </summary>
        public bool HasValidAmazonRateUsLink { get; } = hasValidAmazonRateUsLink;

        /// <summary>
        /// Gets the disabled configuration.
        /// </summary>
        public static RateUsConfiguration Default { get; } = new(
            false, CustomerType.Free, 0, 0, string.Empty, ReviewProvider.G2, string.Empty, 0,
            -1, -1, -1, 0, 0, 0, string.Empty, string.Empty, string.Empty, string.Empty, false, false);

        /// <summary>
        /// Gets the built-in configuration of MobiOffice's happy flow.
        /// </summary>
        public static RateUsConfiguration OfficeHappyFlowDefault { get; } = new(
            false, CustomerType.Free, 1, 3, OfficeNegativeUrl, ReviewProvider.G2, OfficePositiveAnonymousUrl, 5,
            -1, -1, -1, 0, 0, 0, OfficeNegativeUrl, OfficeNegativeUrl, OfficeNegativeUrl, OfficePositiveAnonymousUrl, true, true);
    }
}
