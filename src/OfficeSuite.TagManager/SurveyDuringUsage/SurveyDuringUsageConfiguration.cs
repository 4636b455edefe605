/*
 * Holds the settings of a survey shown during use. The counts and days are unsigned, so none of
 * them can be negative. The default is disabled and not forced, needs 5 launches and 7 days since
 * the first launch, allows 2 close clicks with a 30-day timeout, is version 1, and uses the same
 * link for premium and free users.
 */
namespace OfficeSuite.TagManager.SurveyDuringUsage
{
    /// <summary>
    /// Represents the configuration of the survey during usage.
    /// </summary>
    public sealed class SurveyDuringUsageConfiguration(bool isEnabled, uint minLaunchesCount, uint minDaysSinceFirstLaunchCount, string premiumLink, string freeLink, uint maxCloseClickCount, uint closeClickTimeoutInDays, uint version, bool forceSurvey)
    {
        public bool IsEnabled { get; } = isEnabled;

        public uint MinLaunchesCount { get; } = minLaunchesCount;

        public uint MinDaysSinceFirstLaunchCount { get; } = minDaysSinceFirstLaunchCount;

        public string PremiumLink { get; } = premiumLink;

        public string FreeLink { get; } = freeLink;

        public uint MaxCloseClickCount { get; } = maxCloseClickCount;

        public uint CloseClickTimeoutInDays { get; } = closeClickTimeoutInDays;

        public uint Version { get; } = version;

        public bool ForceSurvey { get; } = forceSurvey;

        public static SurveyDuringUsageConfiguration Default { get; } = new(
            false, 5, 7, "https://www.surveymonkey.com/r/RJM7DMK", "https://www.surveymonkey.com/r/RJM7DMK", 2, 30, 1, false);
    }
}
