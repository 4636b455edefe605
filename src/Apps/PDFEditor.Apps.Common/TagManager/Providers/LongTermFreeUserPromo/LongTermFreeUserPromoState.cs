namespace PDFEditor.Apps.Common.Utils
{
    /// <summary>
    /// Represents a configuration that indicates the current long term free user reminder state.
    /// </summary>
    public enum LongTermFreeUserPromoState
    {
        /// <summary>
        /// The user has just started the app.
        /// </summary>
        noPromo,

        /// <summary>
        /// The user is using 7 days or more.
        /// </summary>
        old,

        /// <summary>
        /// The user is using 14 days or more.
        /// </summary>
        older,

        /// <summary>
        /// The user is using 30 days or more.
        /// </summary>
        oldest
    }
}
