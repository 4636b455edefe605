/*
 * Immutable settings for an activation notification, plus four preset instances built through the
 * single constructor. All presets are disabled and auto-dismiss after one day; they differ only in
 * initial delay, repeat interval and maximum display count.
 */
using System;

namespace MiraLor.TagManager.Providers.ActivationNotifications
{
    public sealed class ActivationNotificationConfiguration
    {
        private const int DefaultAutoDismissInSeconds = 86400; // 1 day.

        public static ActivationNotificationConfiguration DefaultFileNeverOpened { get; } = new(
            false,
            TimeSpan.FromMinutes(30),
            TimeSpan.FromDays(1),
            3,
            TimeSpan.FromSeconds(DefaultAutoDismissInSeconds));

        /// <summary>
        /// Differs from DefaultFileNeverOpened only in its initial delay, which is one day instead
        /// of 30 minutes.
        /// </summary>
        public static ActivationNotificationConfiguration DefaultFileNeverSavedMobiOffice { get; } = new(
            false,
            TimeSpan.FromDays(1),
            TimeSpan.FromDays(1),
            3,
            TimeSpan.FromSeconds(DefaultAutoDismissInSeconds));

        /// <summary>
        /// Same as DefaultFileNeverSavedMobiOffice except that MaxDisplayCount is 1 instead of 3.
        /// </summary>
        public static ActivationNotificationConfiguration DefaultFileNeverSavedMobiPdf { get; } = new(
            false,
            TimeSpan.FromDays(1),
            TimeSpan.FromDays(1),
            1,
            TimeSpan.FromSeconds(DefaultAutoDismissInSeconds));

        /// <summary>
        /// Only preset whose repeat interval (7 days) is shorter than its initial delay (14 days).
        /// </summary>
        public static ActivationNotificationConfiguration DefaultHabit { get; } = new(
            false,
            // From Figma:
            // All following notifications shouldn’t popup later, but 14 days after the first popup (except for Habit continuously). It can popup max 2 times.
            TimeSpan.FromDays(14),
            TimeSpan.FromDays(7),
            2,
            TimeSpan.FromSeconds(DefaultAutoDismissInSeconds));

        /// <summary>
        /// Stores each argument as given with no validation, so zero or negative spans and counts
        /// pass through unchanged.
        /// </summary>
        public ActivationNotificationConfiguration(
            bool isEnabled,
            TimeSpan initialDelay,
            TimeSpan repeatInterval,
            int maxDisplayCount,
            TimeSpan autoDismiss)
        {
            this.IsEnabled = isEnabled;
            this.InitialDelay = initialDelay;
            this.RepeatInterval = repeatInterval;
            this.MaxDisplayCount = maxDisplayCount;
            this.AutoDismiss = autoDismiss;
        }

        public bool IsEnabled { get; }

        public TimeSpan InitialDelay { get; }

        public TimeSpan RepeatInterval { get; }

        public int MaxDisplayCount { get; }

        public TimeSpan AutoDismiss { get; }
    }
}
