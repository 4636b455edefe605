/*
 * Immutable onboarding settings: whether onboarding is shown, whether it can be closed, and
 * whether activation is shown, each fixed at construction.
 */
namespace OfficeSuite.TagManager.ViewMode
{
    /// <summary>
    /// Represents the configuration of the onboarding.
    /// </summary>
    public sealed class OnboardingConfiguration(bool showOnboarding, bool isOnboardingClosable, bool showsActivate) : IOnboardingConfiguration
    {
        public bool ShowOnboarding { get; } = showOnboarding;

        public bool IsOnboardingClosable { get; } = isOnboardingClosable;

        public bool ShowsActivate { get; } = showsActivate;

        /// <summary>
        /// One shared instance: onboarding shown and closable, activation hidden.
        /// </summary>
        public static OnboardingConfiguration Default { get; } = new(true, true, false);
    }
}
