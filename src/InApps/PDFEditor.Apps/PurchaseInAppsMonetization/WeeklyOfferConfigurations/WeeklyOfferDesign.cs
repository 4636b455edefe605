namespace PDFEditorApp.TagManager.Configurations
{
    /// <summary>
    /// Represents the Weekly offer design type.
    /// </summary>
    public enum WeeklyOfferDesign
    {
        /// <summary>
        /// Represents a design type that has all subscriptions with equal weight.
        /// </summary>
        EqualWeight = 1,

        /// <summary>
        /// Represents a design type that has the Weekly subscription prominent.
        /// </summary>
        WeeklyProminent = 2
    }
}
