namespace MiraLor.TagManager.Providers
{
    /// <summary>
    /// Represents a contract for setting specific values in the Tag Manager.
    /// </summary>
    public interface ITagManagerSetup : IMtmSetupProvider
    {
        /// <summary>
        /// Updates the Tag Manager with a different referrer value.
        /// </summary>
        /// <param name="referrer">The new referrer value.</param>
        void UpdateReferrer(string referrer);

        /// <summary>
        /// Updates the Tag Manager with a different country code value.
        /// </summary>
        /// <param name="countryCode">The new country code value.</param>
        void UpdateCountryCode(string countryCode);

        /// <summary>
        /// Updates the Tag Manager with a different app mode value.
        /// </summary>
        /// <param name="isPremiumUser">The new app mode value.</param>
        void UpdateAppMode(bool isPremiumUser);

        /// <summary>
        /// Updates the Tag Manager with a different beta user flag value.
        /// </summary>
        /// <param name="isBetaUser">The new beta flag value.</param>
        void UpdateIsBetaUser(bool isBetaUser);

        /// <summary>
        /// Updates the Tag Manager with a different language value.
        /// </summary>
        /// <param name="language">The new language value.</param>
        void UpdateLanguage(string language);
    }
}
