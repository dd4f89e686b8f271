/*
 * Settable on/off switch for the performance monitor, with a Changed event.
 */
using System;

namespace Mobile.ViewModels.TestTools.PerformanceMonitor
{
    public interface IPerformanceMonitorSettingsService
    {
        bool IsEnabled { get; set; }
        event Action Changed;
    }
}
