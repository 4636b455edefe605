/*
 * Holds the settings of the user research invitation. The default is disabled at version 0, with a
 * 7-day delay and 5 launches.
 */
namespace OfficeSuite.TagManager.UserResearch
{
    /// <summary>
    /// Represents the configuration of the user research invitation.
    /// </summary>
    public sealed class UserResearchConfiguration(bool isEnabled, int version, int delayInDays, string inviteUrl, int launches)
    {
        public bool IsEnabled { get; } = isEnabled;

        public int Version { get; } = version;

        public int DelayInDays { get; } = delayInDays;

        /// <summary>
        /// This URL is fixed in the default but can differ in any other instance.
        /// </summary>
        public string InviteUrl { get; } = inviteUrl;

        public int Launches { get; } = launches;

        public static UserResearchConfiguration Default { get; } = new(false, 0, 7, "https://quarefen.com/user-research", 5);
    }
}
