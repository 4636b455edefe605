namespace QuareFen.Constants.Analytics
{
    /// <summary>
    /// The environment that analytics data is sent for.
    /// </summary>
    public enum EnvironmentType
    {
        Development = 0,
        Staging = 1,
        Production = 2,
    }
}
