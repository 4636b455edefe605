namespace QuareFen.Configurations
{
    /// <summary>
    /// The values of the tag manager's setup variables.
    /// </summary>
    public static class SetupVariables
    {
        /// <summary>
        /// Gets the value of the <c>appMode</c> variable.
        /// </summary>
        public static string GetAppModeVariableValue(bool isPremiumUser) => isPremiumUser ? "premium" : "free";

        /// <summary>
        /// Gets the value of the <c>is beta user</c> variable.
        /// </summary>
        public static string GetIsBetaUserVariableValue(bool isBetaUser) => isBetaUser ? "true" : "false";
    }
}
