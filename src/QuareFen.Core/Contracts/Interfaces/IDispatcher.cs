namespace QuareFen.Core.Contracts.Interfaces
{
    /// <summary>
    /// The dispatcher of the application's UI thread.
    /// </summary>
    public interface IDispatcher
    {
        /// <summary>
        /// Determines whether the calling thread is the dispatcher's thread.
        /// </summary>
        bool CheckAccess();

        /// <summary>
        /// Runs the action on the dispatcher's thread.
        /// </summary>
        /// <returns>A task that completes when the action has run.</returns>
        Task InvokeAsync(Action action);
    }
}
