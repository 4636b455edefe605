using OfficeSuite.TagManager.PersonalPromo;

namespace MiraLor.Controls.Dialogs.PersonalPromo
{
    /// <summary>
    /// Represents a contract for providing a configuration for the Personal Promotion dialog.
    /// </summary>
    public interface IPersonalPromoConfigProvider
    {
        /// <summary>
        /// Gets the Personal promotion dialog configuration.
        /// </summary>
        /// <returns>The configuration for the Personal Promotion control.</returns>
        PersonalPromoConfiguration GetPersonalPromoConfig();
    }
}
