namespace MiraLor.TagManager.Providers.ActivationNotifications
{
    /// <summary>
    /// Provides config for "Habit".
    /// </summary>
    public interface IHabitNotificationConfigProvider : IChangeable
    {
        /// <summary>
        /// Gets the configuration for "Habit".
        /// </summary>
        ActivationNotificationConfiguration GetHabitNotificationConfig();
    }
}
