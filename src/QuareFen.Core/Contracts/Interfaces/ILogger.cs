namespace QuareFen.Core.Contracts.Interfaces
{
    /// <summary>
    /// The application's logger.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Logs an error.
        /// </summary>
        void Error(string message, Exception exception);
    }
}
