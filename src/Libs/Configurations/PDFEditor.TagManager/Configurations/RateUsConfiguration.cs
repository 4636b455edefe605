/*
 * Holds Rate Us prompt settings: day counts that suppress the prompt after closing or rating,
 * feedback URLs per platform, and thresholds for saved, opened and converted documents and
 * inactivity. The constructor replaces missing or out-of-range inputs with built-in defaults.
 * After construction every string property is non-null, the day counts are non-negative and the
 * thresholds are positive.
 */
namespace PDFEditorApp.TagManager.Configurations
{
#nullable enable

    /// <summary>
    /// Configuration for Rate Us on WPF.
    /// </summary>
    public class RateUsConfiguration
    {
        /// <summary>
        /// Defaults the constructor uses when an input is missing or out of range; each property's
        /// check is in the constructor.
        /// </summary>
        private const int DoNotShowAfterCloseDaysDefaultValue = 2;
        private const int DoNotShowAfterPositiveRateDaysDefaultValue = 999;
        private const int DoNotShowAfterNegativeRateDaysDefaultValue = 60;
        private const string RateUsNegativeUrlWpfDefaultValue = "https://www.surveymonkey.com/r/2D3GJ6Y";
        private const string RateUsNegativeUrlUwpDefaultValue = "https://editor-app.example/feedback-survey?referrer=windows-uwp-feedback";
        private const string RateUsNegativeUrlAmazonDefaultValue = "https://www.surveymonkey.com/r/2D3GJ6Y";
        private const string RateUsPositiveAnonymousUrlWpfDefaultValue = "https://www.trustpilot.com/evaluate/editor-app.example"; 
        private const int ShowAfterSavedDocumentsCountDefaultValue = 1;
        private const int ShowAfterOpenedDocumentsDefaultValue = 5;
        private const int ShowAfterOpenedDocumentInactivitySecondsDefaultValue = 30;
        private const int ShowAfterConvertedDocumentsCountDefaultValue = 3;


        /// <summary>
        /// Day counts and URLs are nullable so their absence is explicit, while thresholds are
        /// plain ints where zero or less selects the default.
        /// </summary>
        public RateUsConfiguration(
            int? doNotShowAfterCloseDays,
            int? doNotShowAfterPositiveRateDays,
            int? doNotShowAfterNegativeRateDays,
            string? rateUsNegativeUrlWpf,
            string? rateUsNegativeUrlUwp,
            string? rateUsNegativeUrlAmazon,
            string? rateUsPositiveAnonymousUrlWpf,
            int showAfterSavedDocumentsCount,
            int showAfterOpenedDocumentsCount,
            int showAfterOpenedDocumentInactivitySeconds,
            int showAfterConvertedDocumentsCount)
        {
            // Day counts accept zero. Null or negative falls back to the default, so -1 becomes 2
            // days while 0 stays 0.
            DoNotShowAfterCloseDays = doNotShowAfterCloseDays is >= 0 ? doNotShowAfterCloseDays.Value : DoNotShowAfterCloseDaysDefaultValue;
            DoNotShowAfterPositiveRateDays = doNotShowAfterPositiveRateDays is >= 0 ? doNotShowAfterPositiveRateDays.Value : DoNotShowAfterPositiveRateDaysDefaultValue;
            DoNotShowAfterNegativeRateDays = doNotShowAfterNegativeRateDays is >= 0 ? doNotShowAfterNegativeRateDays.Value : DoNotShowAfterNegativeRateDaysDefaultValue;
            // URLs fall back only on null; an empty string is kept as given.
            RateUsNegativeUrlWpf = rateUsNegativeUrlWpf ?? RateUsNegativeUrlWpfDefaultValue;
            RateUsNegativeUrlUwp = rateUsNegativeUrlUwp ?? RateUsNegativeUrlUwpDefaultValue;
            RateUsNegativeUrlAmazon = rateUsNegativeUrlAmazon ?? RateUsNegativeUrlAmazonDefaultValue;
            RateUsPositiveAnonymousUrlWpf = rateUsPositiveAnonymousUrlWpf ?? RateUsPositiveAnonymousUrlWpfDefaultValue;
            // Thresholds reject zero as well as negatives: 0 or -4 saved documents becomes 1,
            // while 7 stays 7.
            ShowAfterSavedDocumentsCount = showAfterSavedDocumentsCount > 0 ? showAfterSavedDocumentsCount : ShowAfterSavedDocumentsCountDefaultValue;
            ShowAfterOpenedDocumentsCount = showAfterOpenedDocumentsCount > 0 ? showAfterOpenedDocumentsCount : ShowAfterOpenedDocumentsDefaultValue;
            ShowAfterOpenedDocumentInactivitySeconds = showAfterOpenedDocumentInactivitySeconds > 0 ? showAfterOpenedDocumentInactivitySeconds : ShowAfterOpenedDocumentInactivitySecondsDefaultValue;
            ShowAfterConvertedDocumentsCount = showAfterConvertedDocumentsCount > 0 ? showAfterConvertedDocumentsCount : ShowAfterConvertedDocumentsCountDefaultValue;
        }

        public int DoNotShowAfterCloseDays { get; }

        public int DoNotShowAfterPositiveRateDays { get; }

        public int DoNotShowAfterNegativeRateDays { get; }

        public string RateUsNegativeUrlWpf { get; }

        public string RateUsNegativeUrlUwp { get; }

        public string RateUsNegativeUrlAmazon { get; }

        public string RateUsPositiveAnonymousUrlWpf { get; }

        public int ShowAfterSavedDocumentsCount { get; }

        public int ShowAfterOpenedDocumentsCount { get; }

        public int ShowAfterOpenedDocumentInactivitySeconds { get; }

        public int ShowAfterConvertedDocumentsCount { get; }
    }
}
