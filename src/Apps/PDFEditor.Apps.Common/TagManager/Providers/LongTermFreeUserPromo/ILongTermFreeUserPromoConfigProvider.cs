namespace PDFEditor.Apps.Common.TagManager.Configurations
{
    /// <summary>
    /// Represents a contract for getting reminders configurations.
    /// </summary>
    public interface ILongTermFreeUserPromoConfigProvider
    {
        /// <summary>
        /// Gets a long term free user reminder configurations.
        /// </summary>
        /// <returns>Configurations for the long term free user reminder.</returns>
        LongTermFreeUserPromoConfiguration GetLongTermFreeUserPromoConfig();
    }
}
