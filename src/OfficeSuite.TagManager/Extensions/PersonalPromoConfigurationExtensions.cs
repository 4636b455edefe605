using OfficeSuite.TagManager.PersonalPromo;

namespace OfficeSuite.TagManager.Extensions
{
    /// <summary>
    /// Extensions of <see cref="PersonalPromoConfiguration"/>.
    /// </summary>
    public static class PersonalPromoConfigurationExtensions
    {
        /// <summary>
        /// Determines whether the configuration holds a personal promotion.
        /// </summary>
        public static bool HasPersonalPromo(this PersonalPromoConfiguration configuration) => configuration.IsEnabled;
    }
}
