namespace MiraLor.Partners
{
    /// <summary>
    /// Known and supported partner names.
    /// </summary>
    public enum PartnerName
    {
        /// <summary>
        /// No partner name.
        /// </summary>
        None = 0,

        /// <summary>
        /// Pelsavex partner.
        /// </summary>
        Pelsavex,

        /// <summary>
        /// EvdeRel partner.
        /// </summary>
        EvdeRel,

        /// <summary>
        /// BRIVERIA partner.
        /// </summary>
        Briveria,

        /// <summary>
        /// EvreVel partner.
        /// </summary>
        EvreVel,

        /// <summary>
        /// IXTETOR Spain.
        /// </summary>
        IXTETOR,

        /// <summary>
        /// DALMEZA partner.
        /// </summary>
        Dalmeza,

        /// <summary>
        /// Key required retail partner.
        /// </summary>
        KeyRequiredRetail,
    }
}
