/*
 * Lists the subscription plans of the side-loaded build, with flags for web upgrade and for the
 * trial. The default turns both flags off and matches the store default: basic at level 1 and
 * premium at level 2 as best value, at the same prices, but with "mobistore" in-apps.
 */
using OfficeSuite.TagManager.Data.Xml;

namespace OfficeSuite.TagManager.Synchronizer
{
    /// <summary>
    /// Represents the plans of the side-loaded MobiDrive.
    /// </summary>
    public sealed class WpfSynchronizerConfiguration(bool webUpgradePlanAvailable, bool isTrialEnabled, IReadOnlyList<PlanInfo> plans)
    {
        public bool WebUpgradePlanAvailable { get; } = webUpgradePlanAvailable;

        public bool IsTrialEnabled { get; } = isTrialEnabled;

        public IReadOnlyList<PlanInfo> Plans { get; } = plans;

        /// <summary>
        /// The plans are listed in ascending Level order, and only the higher one is marked as best
        /// value.
        /// </summary>
        public static WpfSynchronizerConfiguration Default { get; } = new(false, false,
        [
            new PlanInfo { Level = 1, Type = "basic", IsBestValue = false, MonthlyInApp = "mobistore.mobidrive-basic.win.monthly.2.99", YearlyInApp = "mobistore.mobidrive-basic.win.yearly.19.99" },
            new PlanInfo { Level = 2, Type = "premium", IsBestValue = true, MonthlyInApp = "mobistore.mobidrive-premium.win.monthly.4.99", YearlyInApp = "mobistore.mobidrive-premium.win.yearly.39.99" },
        ]);
    }
}
