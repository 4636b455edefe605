/*
 * Forwards TimeChanged subscriptions directly to the static
 * Microsoft.Win32.SystemEvents.TimeChanged event, so callers depend on ISystemEvents rather than
 * the static class.
 */
using QuareFen.Core;
using Microsoft.Win32;
using System;

namespace QuareFen.TagManager.Configurations
{
    public class SystemEventsWrapper : ISystemEvents
    {
        public event EventHandler TimeChanged
        {
            add
            {
                SystemEvents.TimeChanged += value;
            }
            remove
            {
                SystemEvents.TimeChanged -= value;
            }
        }
    }
}
