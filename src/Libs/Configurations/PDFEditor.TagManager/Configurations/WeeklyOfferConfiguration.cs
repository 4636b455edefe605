/*
 * Holds the weekly-offer switch, its design and the weekly and yearly in-app ids, filling in
 * defaults at construction.
 */
namespace PDFEditorApp.TagManager.Configurations;

public class WeeklyOfferConfiguration
{
    public WeeklyOfferConfiguration(bool useWeeklyOffer, int design, string inAppWeekly, string inAppYearly)
    {
        UseWeeklyOffer = useWeeklyOffer;
        // Only the WeeklyProminent value maps to itself; any other integer, including unknown
        // ones, becomes EqualWeight.
        Design = design is (int)WeeklyOfferDesign.WeeklyProminent ? WeeklyOfferDesign.WeeklyProminent : WeeklyOfferDesign.EqualWeight;
        InAppWeekly = string.IsNullOrWhiteSpace(inAppWeekly) ? "mobistore.mobipdf-ultimate.win.weekly.9.99.1w.intro.0.99" : inAppWeekly;
        InAppYearly = string.IsNullOrWhiteSpace(inAppYearly) ? "mobistore.mobipdf-ultimate.win.yearly.79.99.notrial" : inAppYearly;
    }
    public bool UseWeeklyOffer { get; }
    public WeeklyOfferDesign Design { get; }
    public string InAppWeekly { get; }
    public string InAppYearly { get; }
}
