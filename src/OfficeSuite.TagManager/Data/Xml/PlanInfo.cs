namespace OfficeSuite.TagManager.Data.Xml
{
    /// <summary>
    /// Represents a subscription plan and its in-apps.
    /// </summary>
    public sealed class PlanInfo
    {
        public bool IsBestValue { get; set; }

        public int Level { get; set; }

        public string Type { get; set; } = string.Empty;

        public string? MonthlyInApp { get; set; }

        public string YearlyInApp { get; set; } = string.Empty;
    }
}
