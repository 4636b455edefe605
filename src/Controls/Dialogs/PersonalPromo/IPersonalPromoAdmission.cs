namespace MiraLor.Controls.Dialogs.PersonalPromo
{
    /// <summary>
    /// Represents a contract for checking admission for the Personal promotion dialog.
    /// </summary>
    public interface IPersonalPromoAdmission
    {
        /// <summary>
        /// Gets a value indicating whether the user can be admitted to the personal promotion.
        /// </summary>
        /// <remarks>
        /// Use this in conjunction with <see cref="IPersonalPromoConfigProvider.GetPersonalPromoConfig"/>.
        /// Only enough to be enabled in the configs but also an eligible user.
        /// </remarks>
        bool HasPersonalPromo { get; }
    }
}
