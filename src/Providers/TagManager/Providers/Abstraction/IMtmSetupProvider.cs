using MiraLor.Cloud;

namespace MiraLor.TagManager.Providers
{
    /// <summary>
    /// Provides access to an instance of <see cref="MtmSetup"/>.
    /// </summary>
    public interface IMtmSetupProvider
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <remarks>
        /// Does not guarantee that the instance exists.
        /// </remarks>
        /// <returns>The instance.</returns>
        MtmSetup GetMtmSetupOrEmpty();
    }
}
