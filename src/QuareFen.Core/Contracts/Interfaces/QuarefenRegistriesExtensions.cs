namespace QuareFen.Core.Contracts.Interfaces
{
    /// <summary>
    /// Day counts computed from the values in <see cref="IQuarefenRegistries"/>.
    /// </summary>
    public static class QuarefenRegistriesExtensions
    {
        /// <summary>
        /// Counts the whole calendar days from the first start-up date to today.
        /// </summary>
        /// <returns>False if no start-up date is stored.</returns>
        public static bool TryGetDaysCountSinceFirstStartup(this IQuarefenRegistries registries, out int days)
        {
            if (registries.TryReadStartupDate(out DateTime startupDate))
            {
                days = (DateTime.Today - startupDate.Date).Days;
                return true;
            }

            days = 0;
            return false;
        }

        /// <summary>
        /// Counts the whole calendar days from the first start-up date to today, or zero when no date is stored.
        /// </summary>
        public static int GetDaysSinceFirstStartupOrZero(this IQuarefenRegistries registries)
        {
            return registries.TryGetDaysCountSinceFirstStartup(out int days) ? days : 0;
        }
    }
}
