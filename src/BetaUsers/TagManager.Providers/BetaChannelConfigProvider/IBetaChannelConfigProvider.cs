namespace MiraLor.TagManager.Providers.BetaUsers
{
    /// <summary>
    /// Represents a contract for sampling the enable beta channel value.
    /// </summary>
    public interface IBetaChannelConfigProvider
    {
        /// <summary>
        /// Gets a value indicating whether the beta channel shall be opt in.
        /// </summary>
        bool GetEnforceBetaChannel();
    }
}
