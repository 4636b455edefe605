/*
 * Lists the subscription plans of the store build, together with whether a web upgrade plan is
 * available. The default turns web upgrade off and has two plans: basic at level 1 and premium at
 * level 2, marked as best value. Each plan has a monthly and a yearly in-app.
 */
using OfficeSuite.TagManager.Data.Xml;

namespace OfficeSuite.TagManager.Synchronizer
{
    /// <summary>
    /// Represents the plans of MobiDrive from the Microsoft Store.
    /// </summary>
    public sealed class MicrosoftStoreSynchronizerConfiguration(bool webUpgradePlanAvailable, IReadOnlyList<PlanInfo> plans)
    {
        public bool WebUpgradePlanAvailable { get; } = webUpgradePlanAvailable;

        public IReadOnlyList<PlanInfo> Plans { get; } = plans;

        /// <summary>
        /// These in-apps use an "msstore" prefix, while the side-loaded default uses "mobistore"
        /// for the same plans and prices.
        /// </summary>
        public static MicrosoftStoreSynchronizerConfiguration Default { get; } = new(false,
        [
            new PlanInfo { Level = 1, Type = "basic", IsBestValue = false, MonthlyInApp = "msstore.mobidrive-basic.win.monthly.2.99", YearlyInApp = "msstore.mobidrive-basic.win.yearly.19.99" },
            new PlanInfo { Level = 2, Type = "premium", IsBestValue = true, MonthlyInApp = "msstore.mobidrive-premium.win.monthly.4.99", YearlyInApp = "msstore.mobidrive-premium.win.yearly.39.99" },
        ]);
    }
}
