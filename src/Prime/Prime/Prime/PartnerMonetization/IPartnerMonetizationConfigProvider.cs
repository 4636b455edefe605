using OfficeSuite.TagManager.PartnerMonetization;

namespace MiraLor.TagManager.Providers.PartnerMonetization
{
    /// <summary>
    /// Represents a contract for getting a <see cref="PartnerMonetizationWithTrialConfiguration"/> value.
    /// </summary>
    public interface IPartnerMonetizationConfigProvider
    {
        /// <summary>
        /// Gets the partner monetization with trial configuration.
        /// </summary>
        /// <returns>The monetization configuration.</returns>
        PartnerMonetizationWithTrialConfiguration GetPartnerMonetizationConfiguration();
    }
}
