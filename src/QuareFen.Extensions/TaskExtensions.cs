using QuareFen.Core.Contracts.Interfaces;

namespace QuareFen.Extensions
{
    /// <summary>
    /// Extensions for tasks that nobody awaits.
    /// </summary>
    public static class TaskExtensions
    {
        /// <summary>
        /// Lets the task run on its own; a fault is logged, never thrown.
        /// </summary>
        public static void Forget(this Task task, ILogger logger)
        {
            task.ContinueWith(
                faulted => logger.Error("A task that nobody awaits has failed.", faulted.Exception!),
                CancellationToken.None,
                TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously,
                TaskScheduler.Default);
        }
    }
}
