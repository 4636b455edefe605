namespace MiraLor.TagManager.Providers
{
    /// <summary>
    /// A provider for boolean configuration value.
    /// </summary>
    public interface ITagManagerBoolProvider
    {
        /// <summary>
        /// Gets the value of the configuration bool.
        /// </summary>
        /// <param name="key">The key of the value.</param>
        /// <param name="value">The value of the configration under the given key or false for default.</param>
        /// <returns>True if such key existed.</returns>
        bool TryGetBool(string key, out bool value);
    }

    /// <summary>
    /// This uses the Try pattern: it returns whether input parsed and puts the value in result.
    /// Methods such as int.TryParse match this signature.
    /// </summary>
    public delegate bool TryParseConfigDelegate<T>(string input, out T result);
}
