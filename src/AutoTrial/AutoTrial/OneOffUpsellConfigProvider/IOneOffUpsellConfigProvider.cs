using MiraLor.TagManager.Providers;
using QuareFen.Constants;
using OfficeSuite.TagManager.AutoTrial;

namespace MiraLor.TagManager.Providers.AutoTrial
{
    /// <summary>
    /// Represents a contract for getting one-off upsell configuration.
    /// </summary>
    public interface IOneOffUpsellConfigProvider : IChangeable
    {
        /// <summary>
        /// Gets the one-off upsell configuration.
        /// </summary>
        OneOffUpsellConfiguration GetOneOffUpsellConfiguration();
    }
}
