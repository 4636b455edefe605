namespace OfficeSuite.TagManager.AutoTrial
{
    /// <summary>
    /// Represents the configuration of the one-off upsell with an automatic trial.
    /// </summary>
    public sealed class OneOffUpsellConfiguration(bool isEnabled, string trialInApp, string oneOffInApp, string addOnInApp, int fullPriceDays)
    {
        public bool IsEnabled { get; } = isEnabled;

        public string TrialInApp { get; } = trialInApp;

        public string OneOffInApp { get; } = oneOffInApp;

        public string AddOnInApp { get; } = addOnInApp;

        public int FullPriceDays { get; } = fullPriceDays;

        /// <summary>
        /// Gets the default configuration: the upsell is disabled.
        /// </summary>
        public static OneOffUpsellConfiguration Default { get; } = new(false, string.Empty, string.Empty, string.Empty, 2);
    }
}
