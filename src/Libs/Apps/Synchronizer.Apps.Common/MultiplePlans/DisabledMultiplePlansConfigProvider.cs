/*
 * Reports multiple plans as disabled: every call returns a new configuration with empty
 * collections, false and an empty string.
 */
using MiraLor.TagManager.Providers.MonetizationPlans;
using OfficeSuite.TagManager.MultiplePlans;

namespace MiraLor.Controls.Dialogs.MultiplePlans;

public sealed class DisabledMultiplePlansConfigProvider : IMultiplePlansConfigProvider
{
    public MultiplePlansConfiguration GetMultiplePlansConfig()
    {
        return new MultiplePlansConfiguration([], false, [], string.Empty);
    }
}
