// Stand-in for Microsoft.Win32.SystemEvents (Windows only), compiled into src/Program.csproj on other systems,
// where the real package throws PlatformNotSupportedException as soon as TimeChanged is subscribed.
// Nothing on this system tells of a changed clock, so TimeChanged is never raised here.
namespace Microsoft.Win32
{
    internal static class SystemEvents
    {
        public static event EventHandler? TimeChanged
        {
            add { }
            remove { }
        }
    }
}
