namespace QuareFen.Core.Timing
{
    /// <summary>
    /// Raises <see cref="TimePassed"/> each time another whole day has passed since a start date.
    /// </summary>
    public sealed class DayPassedNotifier : IDisposable
    {
        private readonly DateTime startDate;
        private readonly DateTimeProvider dateTimeProvider;
        private readonly object gate = new();
        private Timer? timer;
        private int daysPassed;

        public DayPassedNotifier(DateTime startDate, DateTimeProvider dateTimeProvider)
        {
            this.startDate = startDate.Date;
            this.dateTimeProvider = dateTimeProvider ?? throw new ArgumentNullException(nameof(dateTimeProvider));
        }

        public event EventHandler? TimePassed;

        /// <summary>
        /// Starts counting the days.
        /// </summary>
        public void Start()
        {
            lock (gate)
            {
                if (timer is not null)
                    return;

                daysPassed = Math.Max(GetDaysPassed(), 0);
                timer = new Timer(_ => OnTimer());
                ScheduleNextDay();
            }
        }

        /// <summary>
        /// Stops counting the days.
        /// </summary>
        public void Dispose()
        {
            lock (gate)
            {
                timer?.Dispose();
                timer = null;
            }
        }

        private int GetDaysPassed()
        {
            return (dateTimeProvider.Now.Date - startDate).Days;
        }

        private void OnTimer()
        {
            bool passed;
            lock (gate)
            {
                if (timer is null)
                    return;

                int days = GetDaysPassed();
                passed = days > daysPassed;
                daysPassed = Math.Max(days, daysPassed);
                ScheduleNextDay();
            }

            if (passed)
                TimePassed?.Invoke(this, EventArgs.Empty);
        }

        private void ScheduleNextDay()
        {
            DateTime nextDay = startDate.AddDays(daysPassed + 1);
            TimeSpan due = nextDay - dateTimeProvider.Now;
            // A timer takes about 49.7 days at most: wait a day at most, OnTimer counts the days again.
            timer!.Change(TimeSpan.FromTicks(Math.Clamp(due.Ticks, 0, TimeSpan.TicksPerDay)), Timeout.InfiniteTimeSpan);
        }
    }
}
