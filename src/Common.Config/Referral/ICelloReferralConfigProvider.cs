namespace MiraLor.TagManager.Providers.Referral
{
    /// <summary>
    /// A provider for the Cello referral configurations.
    /// </summary>
    public interface ICelloReferralConfigProvider
    {
        /// <summary>
        /// Gets a value indicating whether the help center launch shall be interrupted to show
        /// the referral popup.
        /// </summary>
        bool GetIsCelloReferralEnabled();
    }
}
