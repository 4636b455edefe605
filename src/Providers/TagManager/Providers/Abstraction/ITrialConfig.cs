/// <summary>
/// TagManager.Providers.
/// </summary>
namespace MiraLor.TagManager.Providers
{
    /// <summary>
    /// Represent a provider for trial configuration.
    /// </summary>
    public interface ITrialConfig : IChangeable
    {
        /// <summary>
        /// Gets flag that is trial enabled.
        /// </summary>
        bool IsTrialEnabled { get; }
    }
}
