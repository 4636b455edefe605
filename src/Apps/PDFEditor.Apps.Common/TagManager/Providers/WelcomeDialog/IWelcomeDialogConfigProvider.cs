namespace MiraLor.TagManager.Providers.Welcome
{
    /// <summary>
    /// Represents the contract for providing the welcome dialog configuration.
    /// </summary>
    public interface IWelcomeDialogConfigProvider
    {
        /// <summary>
        /// Gets the welcome dialog configuration.
        /// </summary>
        /// <returns>The configuration for the welcome dialog.</returns>
        WelcomeDialogConfiguration GetWelcomeDialogConfiguration();
    }
}
