namespace OfficeSuite.TagManager.ViewMode
{
    /// <summary>
    /// The configuration of the onboarding.
    /// </summary>
    public interface IOnboardingConfiguration
    {
        bool ShowOnboarding { get; }

        bool IsOnboardingClosable { get; }

        bool ShowsActivate { get; }
    }
}
