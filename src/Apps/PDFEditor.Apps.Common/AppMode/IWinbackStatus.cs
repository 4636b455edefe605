namespace MiraLor.AppMode
{
    /// <summary>
    /// Represents a contract for checking whether the user is in the winback promotion.
    /// </summary>
    public interface IWinbackStatus
    {
        /// <summary>
        /// Gets a value indicating whether the user is in the winback promotion.
        /// </summary>
        bool IsInWinback { get; }
    }
}
