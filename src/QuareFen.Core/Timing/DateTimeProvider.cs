namespace QuareFen.Core.Timing
{
    /// <summary>
    /// Provides the current local time.
    /// </summary>
    public class DateTimeProvider
    {
        /// <summary>
        /// Gets the current local date and time.
        /// </summary>
        public virtual DateTime Now => DateTime.Now;
    }
}
