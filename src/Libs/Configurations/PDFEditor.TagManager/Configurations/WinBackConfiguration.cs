/*
 * Holds win-back prompt settings, substituting defaults at construction for values that are zero
 * or null.
 */
namespace PDFEditorApp.TagManager.Configurations;

public class WinBackConfiguration
{
    public WinBackConfiguration(bool isEnabled, int freeTrialThresholdDays, int daysBeforeExpirationThreshold, int daysBetweenViews, int? maxViews,  int? maxViewsPerDay)
    {
        IsEnabled = isEnabled;
        // Only zero triggers the default, so a negative threshold such as -3 is kept.
        // DaysBetweenViews is stored unchanged, even when 0.
        FreeTrialThresholdDays = freeTrialThresholdDays != 0 ? freeTrialThresholdDays : 15;
        DaysBeforeExpirationThreshold = daysBeforeExpirationThreshold != 0 ? daysBeforeExpirationThreshold : 14;
        DaysBetweenViews = daysBetweenViews;
        MaxViews = maxViews ?? 50;
        MaxViewsPerDay = maxViewsPerDay ?? 1;
    }
    public bool IsEnabled { get; }
    public int FreeTrialThresholdDays { get; }
    public int DaysBeforeExpirationThreshold { get; }
    public int DaysBetweenViews { get; }
    public int MaxViews { get; }
    public int MaxViewsPerDay { get; }
}
