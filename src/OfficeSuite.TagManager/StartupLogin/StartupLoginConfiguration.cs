namespace OfficeSuite.TagManager.StartupLogin
{
    /// <summary>
    /// Represents the configuration of the login at start-up.
    /// </summary>
    public sealed class StartupLoginConfiguration(bool isEnabled, int maxViewsCount, int frequency)
    {
        public bool IsEnabled { get; } = isEnabled;

        public int MaxViewsCount { get; } = maxViewsCount;

        public int Frequency { get; } = frequency;

        public static StartupLoginConfiguration Default { get; } = new(false, 3, 1);
    }
}
