using OfficeSuite.TagManager.SurveyDuringUsage;

namespace MiraLor.TagManager.Providers.SurveyDuringUsage
{
    /// <summary>
    /// Represents a contract for providing a Survey During Usage Configuration.
    /// </summary>
    public interface ISurveyDuringUsageConfigurationProvider
    {
        /// <summary>
        /// Gets The Survey During Usage configuration.
        /// </summary>
        /// <returns>The configuration for the Survey During Usage dialog control.</returns>
        SurveyDuringUsageConfiguration GetSurveyDuringUsageConfig();
    }
}
