namespace QuareFen.Utils
{
    /// <summary>
    /// Checks of enum values.
    /// </summary>
    public static class EnumUtils
    {
        /// <summary>
        /// Determines whether the enum declares a member of that name; a number is not a name.
        /// </summary>
        public static bool IsNameDefined(Type enumType, string name, StringComparison comparison)
        {
            return Enum.GetNames(enumType).Any(declared => string.Equals(declared, name, comparison));
        }
    }
}
