namespace OfficeSuite.TagManager.HappyFlow
{
    /// <summary>
    /// The site that a happy user is asked to review the product on.
    /// </summary>
    public enum ReviewProvider
    {
        G2 = 0,
        Trustpilot = 1,
    }
}
