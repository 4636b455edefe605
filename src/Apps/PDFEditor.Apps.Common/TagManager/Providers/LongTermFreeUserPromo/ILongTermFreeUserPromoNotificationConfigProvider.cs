using MiraLor.TagManager.Providers;

namespace PDFEditor.Apps.Common.TagManager.Configurations
{
    /// <summary>
    /// Represents a contract for getting notifications configurations.
    /// </summary>
    public interface ILongTermFreeUserPromoNotificationConfigProvider : IChangeable
    {
        /// <summary>
        /// Gets a long term free user notification configurations.
        /// </summary>
        /// <returns>Configurations for the long term free user notification.</returns>
        LongTermFreeUserPromoNotificationConfiguration GetLongTermFreeUserPromoNotificationConfig();
    }
}
