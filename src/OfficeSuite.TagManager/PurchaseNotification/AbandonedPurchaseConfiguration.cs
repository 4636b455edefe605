namespace OfficeSuite.TagManager.PurchaseNotification
{
    /// <summary>
    /// Represents the configuration of the abandoned purchase notification.
    /// </summary>
    public sealed class AbandonedPurchaseConfiguration(bool isEnabled)
    {
        public bool IsEnabled { get; } = isEnabled;

        public static AbandonedPurchaseConfiguration Default { get; } = new(false);
    }
}
