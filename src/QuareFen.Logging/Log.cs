using System.Diagnostics;

namespace QuareFen.Logging
{
    /// <summary>
    /// Writes the application's log lines.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Writes a line that release builds keep.
        /// </summary>
        public static void WriteRelease(string source, string message)
        {
            Trace.WriteLine(message, source);
        }
    }
}
