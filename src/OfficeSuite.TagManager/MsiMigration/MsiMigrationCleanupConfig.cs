/*
 * Holds the timing and content of the clean-up prompt shown after migration. Both product defaults
 * use a 1440-minute (one day) frequency, 3 views overall and 1 view of the welcome step. They
 * differ only in the animation URL.
 */
namespace OfficeSuite.TagManager.MsiMigration
{
    /// <summary>
    /// Represents the configuration of the clean-up after the MSI migration.
    /// </summary>
    public sealed class MsiMigrationCleanupConfig(int frequencyInMinutes, int maxViews, int welcomeStepMaxViews, string animationUrl)
    {
        public int FrequencyInMinutes { get; } = frequencyInMinutes;

        public int MaxViews { get; } = maxViews;

        public int WelcomeStepMaxViews { get; } = welcomeStepMaxViews;

        public string AnimationUrl { get; } = animationUrl;

        public static MsiMigrationCleanupConfig DefaultMobiOffice { get; } = new(1440, 3, 1, "https://quarefen.com/mobioffice/migration.mp4");

        public static MsiMigrationCleanupConfig DefaultMobiPDF { get; } = new(1440, 3, 1, "https://quarefen.com/mobipdf/migration.mp4");
    }
}
