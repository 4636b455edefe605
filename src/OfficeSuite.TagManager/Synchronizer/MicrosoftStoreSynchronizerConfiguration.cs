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

        public static MicrosoftStoreSynchronizerConfiguration Default { get; } = new(false,
        [
            new PlanInfo { Level = 1, Type = "basic", IsBestValue = false, MonthlyInApp = "mobidrive.basic.monthly", YearlyInApp = "mobidrive.basic.yearly" },
            new PlanInfo { Level = 2, Type = "premium", IsBestValue = true, MonthlyInApp = "mobidrive.premium.monthly", YearlyInApp = "mobidrive.premium.yearly" },
        ]);
    }
}
