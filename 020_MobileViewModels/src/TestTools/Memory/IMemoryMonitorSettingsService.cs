/*
 * Settable on/off switch for the memory monitor, with a Changed event.
 */
using System;

namespace Mobile.ViewModels.TestTools.Memory
{
    public interface IMemoryMonitorSettingsService
    {
        bool IsEnabled { get; set; }
        event Action Changed;
    }
}
