namespace PDFEditorApp.InApps
{
    /// <summary>
    /// Represents the current winback promotion state.
    /// </summary>
    public enum WinbackState
    {
        /// <summary>
        /// No winback promotion.
        /// </summary>
        noPromo = 0,

        /// <summary>
        /// Extend promotion.
        /// </summary>
        extend = 1,

        /// <summary>
        /// Renew promotion.
        /// </summary>
        renew = 2,

        /// <summary>
        /// Start trial promotion.
        /// </summary>
        startTrial = 3
    }
}
