/*
 * Changeable provider whose Changed event tells subscribers to fetch GetOnboardingConfig again.
 */
using OfficeSuite.TagManager.ViewMode;

namespace MiraLor.TagManager.Providers.ViewMode
{
    /// <summary>
    /// Provides onboarding configuration.
    /// </summary>
    public interface IOnboardingConfigurationProvider : IChangeable
    {
        IOnboardingConfiguration GetOnboardingConfig();
    }
}
