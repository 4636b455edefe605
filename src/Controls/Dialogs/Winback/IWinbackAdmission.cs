using MiraLor.TagManager.Providers;

namespace MiraLor.Controls.Dialogs.Winback
{
    /// <summary>
    /// Represents a contract for checking admission to the winback promotion.
    /// </summary>
    public interface IWinbackAdmission : IChangeable
    {
        /// <summary>
        /// Gets a value indicating whether the winback feature is enabled in the configurations.
        /// </summary>
        bool IsWinbackEnabled { get; }

        /// <summary>
        /// Gets a value indicating whether the user can be admitted to the winback promotion.
        /// </summary>
        /// <remarks>
        /// Use this in conjunction with <see cref="IsWinbackEnabled"/>.
        /// </remarks>
        bool IsInWinback { get; }
    }
}
