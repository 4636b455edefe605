// TagManager.Providers.Welcome.
namespace MiraLor.TagManager.Providers.Welcome
{
    /// <summary>
    /// Represents a record for configuring a welcome dialog.
    /// </summary>
    /// <param name="IsClosable">Sets whether the dialog can be closed by the user.</param>
    /// <param name="ShowsActivate">Sets whether the dialog is activated when it is shown.</param>
    public sealed record WelcomeDialogConfiguration(bool IsClosable, bool ShowsActivate)
    {
        /// <summary>
        /// Gets the default configuration for the <see cref="WelcomeDialogConfiguration"/> class.
        /// It is closable and not activated.
        /// </summary>
        public static WelcomeDialogConfiguration Default { get; } = new(true, false);
    }
}
