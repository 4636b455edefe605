using OfficeSuite.TagManager.Save;

namespace MiraLor.TagManager.Providers.Save
{
    /// <summary>
    /// Default implementation for <see cref="ISaveConfigurationProvider"/>.
    /// </summary>
    public class DefaultSaveConfigurationProvider : ISaveConfigurationProvider
    {
        /// <summary>
        /// <see cref="ISaveConfigurationProvider"/> implementation.
        /// </summary>
        public event EventHandler Changed
        {
            // Handlers are neither stored nor invoked, so Changed never fires for this provider.
            add
            {
            }

            remove
            {
            }
        }

        /// <summary>
        /// <see cref="ISaveConfigurationProvider"/> implementation.
        /// </summary>
        /// <returns>Save Configuration.</returns>
        public ISaveConfiguration GetSaveConfig()
        {
            // Each call builds a new instance, and it is always built with false.
            return new SaveConfiguration(false);
        }
    }
}
