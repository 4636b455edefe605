namespace QuareFen.Core.Contracts.Interfaces
{
    /// <summary>
    /// The values the application keeps in its registry.
    /// </summary>
    public interface IQuarefenRegistries
    {
        /// <summary>
        /// Reads the date of the application's first start-up.
        /// </summary>
        /// <returns>True if the date was stored.</returns>
        bool TryReadStartupDate(out DateTime startupDate);
    }
}
