namespace OfficeSuite.TagManager.HelpCenter
{
    /// <summary>
    /// Represents the links of the help center.
    /// </summary>
    public abstract class HelpCenterConfiguration(bool isInAppFeedbackRecorderEnabled, bool showFeedbackPopOver)
    {
        public bool IsInAppFeedbackRecorderEnabled { get; } = isInAppFeedbackRecorderEnabled;

        public bool ShowFeedbackPopOver { get; } = showFeedbackPopOver;

        public string VideoTutorialsUrl { get; protected set; } = string.Empty;

        public string UserGuideUrl { get; protected set; } = string.Empty;

        public string HelpCenterUrl { get; protected set; } = string.Empty;

        public string BlogUrl { get; protected set; } = string.Empty;

        public string ContactSupportUrl { get; protected set; } = string.Empty;

        public string ProvideFeedbackUrl { get; protected set; } = string.Empty;

        public string FeedbackVideoRecordUrl { get; protected set; } = string.Empty;

        /// <summary>
        /// Gets the value, or the default when the value is null or white space.
        /// </summary>
        protected static string UseOrDefault(string? value, string defaultValue) =>
            ShouldUseDefault(value) ? defaultValue : value!;

        /// <summary>
        /// Determines whether the value is null or white space, so that the default is used.
        /// </summary>
        protected static bool ShouldUseDefault(string? value) => string.IsNullOrWhiteSpace(value);
    }
}
