using OfficeSuite.TagManager.MultiplePlans;

namespace MiraLor.TagManager.Providers.MonetizationPlans
{
    /// <summary>
    /// Represents a contract for providing Multiple Plans configurations.
    /// </summary>
    public interface IMultiplePlansConfigProvider
    {
        /// <summary>
        /// Gets the MultiplePlans configuration.
        /// </summary>
        MultiplePlansConfiguration GetMultiplePlansConfig();
    }
}
