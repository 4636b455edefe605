namespace MiraLor.TagManager.Providers
{
    /// <summary>
    /// Makes a provider to fire an event when the provided value is changed.
    /// </summary>
    public interface IChangeable
    {
        /// <summary>
        /// A flexible way to share data between components.
        /// Subscribe to it to get notified when the value has changed.
        /// </summary>
        event EventHandler Changed;
    }
}
