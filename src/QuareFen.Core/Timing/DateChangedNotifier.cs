/*
 * Watches the local date and raises DateChanged when it differs from the last date seen. Start
 * records today's date, creates a one-shot timer and subscribes to system time changes. Both the
 * timer and that event call Check, which compares the dates under a lock and re-arms the timer for
 * the next midnight. Dispose unsubscribes and drops the timer, after which Check does nothing.
 */
namespace QuareFen.Core.Timing
{
    /// <summary>
    /// Raises <see cref="DateChanged"/> when the local date changes: at midnight, or when the system time is changed.
    /// </summary>
    public sealed class DateChangedNotifier : IDisposable
    {
        private readonly DateTimeProvider dateTimeProvider;
        private readonly ISystemEvents systemEvents;
        private readonly object gate = new();
        private Timer? timer;
        private DateTime currentDate;

        public DateChangedNotifier(DateTimeProvider dateTimeProvider, ISystemEvents systemEvents)
        {
            this.dateTimeProvider = dateTimeProvider ?? throw new ArgumentNullException(nameof(dateTimeProvider));
            this.systemEvents = systemEvents ?? throw new ArgumentNullException(nameof(systemEvents));
        }

        public event EventHandler? DateChanged;

        /// <summary>
        /// Starts watching the date.
        /// </summary>
        public void Start()
        {
            lock (gate)
            {
                if (timer is not null)
                    return;

                currentDate = dateTimeProvider.Now.Date;
                // The timer starts with no due time, so it stays idle until ScheduleNextCheck arms
                // it.
                timer = new Timer(_ => Check());
                systemEvents.TimeChanged += SystemEvents_TimeChanged;
                ScheduleNextCheck();
            }
        }

        /// <summary>
        /// Stops watching the date.
        /// </summary>
        public void Dispose()
        {
            lock (gate)
            {
                if (timer is null)
                    return;

                systemEvents.TimeChanged -= SystemEvents_TimeChanged;
                timer.Dispose();
                timer = null;
            }
        }

        private void SystemEvents_TimeChanged(object? sender, EventArgs e)
        {
            Check();
        }

        private void Check()
        {
            bool changed;
            lock (gate)
            {
                // A callback that was already running when Dispose took the lock stops here
                // without raising the event.
                if (timer is null)
                    return;

                DateTime today = dateTimeProvider.Now.Date;
                changed = today != currentDate;
                currentDate = today;
                ScheduleNextCheck();
            }

            // The event is raised after the lock is released, so handlers never run while gate is
            // held.
            if (changed)
                DateChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ScheduleNextCheck()
        {
            DateTime now = dateTimeProvider.Now;
            // The due time is the span to the next midnight, so at 22:30 it is 1:30. The period is
            // infinite, so each Check must re-arm the timer.
            timer!.Change(now.Date.AddDays(1) - now, Timeout.InfiniteTimeSpan);
        }
    }
}
