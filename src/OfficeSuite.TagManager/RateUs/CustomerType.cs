namespace OfficeSuite.TagManager.RateUs
{
    /// <summary>
    /// The kind of customer that the rate us dialog is shown to.
    /// </summary>
    public enum CustomerType
    {
        Free = 0,
        Premium = 1,
    }
}
