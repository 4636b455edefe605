namespace QuareFen.Core.Contracts
{
    /// <summary>
    /// A value together with the lifetime that owns it; disposing it releases the lifetime.
    /// </summary>
    /// <typeparam name="T">The type of the owned value.</typeparam>
    public sealed class Owned<T> : IDisposable
    {
        private IDisposable? lifetime;

        public Owned(T value, IDisposable lifetime)
        {
            Value = value;
            this.lifetime = lifetime ?? throw new ArgumentNullException(nameof(lifetime));
        }

        /// <summary>
        /// Gets the owned value.
        /// </summary>
        public T Value { get; }

        /// <summary>
        /// Releases the lifetime of the value, once.
        /// </summary>
        public void Dispose()
        {
            Interlocked.Exchange(ref lifetime, null)?.Dispose();
        }
    }
}
