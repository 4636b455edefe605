namespace QuareFen.Core
{
    /// <summary>
    /// Notifications of changes to the system's settings.
    /// </summary>
    public interface ISystemEvents
    {
        /// <summary>
        /// Raised when the user changes the system time.
        /// </summary>
        event EventHandler TimeChanged;
    }
}
