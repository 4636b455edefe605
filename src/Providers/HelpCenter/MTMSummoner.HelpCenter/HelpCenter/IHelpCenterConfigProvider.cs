using OfficeSuite.TagManager.HelpCenter;

namespace MiraLor.TagManager.Providers.HelpCenter
{
    /// <summary>
    /// Represents a contract for access help center configuration at runtime.
    /// </summary>
    public interface IHelpCenterConfigProvider : IChangeable
    {
        /// <summary>
        /// Gets the help center configuration.
        /// </summary>
        /// <remarks>
        /// Different configurations are supported by different language codes.
        /// </remarks>
        /// <param name="languageCode"><see cref="System.Globalization.CultureInfo.TwoLetterISOLanguageName"/>.</param>
        /// <returns>Configuration.</returns>
        HelpCenterConfiguration GetHelpCenterConfig(string languageCode);
    }
}
