/*
 * Holds whether a trial is enabled, how many minutes pass before it is first shown, and which
 * in-app it uses. The in-app constructor always gives an enabled trial with no delay. The other
 * constructor leaves TrialInApp at its initializer.
 */
namespace OfficeSuite.TagManager.Trial
{
    /// <summary>
    /// Represents the configuration of the trial.
    /// </summary>
    public sealed class TrialConfiguration
    {
        public TrialConfiguration(bool isEnabled, int firstDisplayDelayInMinutes)
        {
            IsTrialEnabled = isEnabled;
            FirstDisplayDelayInMinutes = firstDisplayDelayInMinutes;
        }

        /// <summary>
        /// Initializes an enabled trial of the in-app.
        /// </summary>
        public TrialConfiguration(string trialInApp)
            : this(true, 0)
        {
            // This runs after the chained constructor has already set the trial to enabled with a
            // delay of 0.
            TrialInApp = trialInApp;
        }

        public bool IsTrialEnabled { get; }

        public int FirstDisplayDelayInMinutes { get; }

        public string TrialInApp { get; } = string.Empty;

        /// <summary>
        /// Default waits 5 minutes before the first display, and DefaultPdfExtra waits 10.
        /// </summary>
        public static TrialConfiguration Default { get; } = new(true, 5);

        public static TrialConfiguration DefaultPdfExtra { get; } = new(true, 10);
    }
}
