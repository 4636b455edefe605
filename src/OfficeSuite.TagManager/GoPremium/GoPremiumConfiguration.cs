/*
 * Holds the go-premium dialog settings. Both defaults are enabled: the general one has a frequency
 * of 1440 minutes (one day) and 3 views, and the PDF one has 2880 minutes (two days) and 5 views.
 */
namespace OfficeSuite.TagManager.GoPremium
{
    /// <summary>
    /// Represents the configuration of the go-premium dialog.
    /// </summary>
    public sealed class GoPremiumConfiguration(bool isEnabled, int frequencyInMinutes, int maxViews)
    {
        public bool IsEnabled { get; } = isEnabled;

        public int FrequencyInMinutes { get; } = frequencyInMinutes;

        public int MaxViews { get; } = maxViews;

        public static GoPremiumConfiguration Default { get; } = new(true, 1440, 3);

        public static GoPremiumConfiguration DefaultPdfExtra { get; } = new(true, 2880, 5);
    }
}
