/*
 * Holds the on/off switch for the performance monitor and raises Changed whenever the value
 * actually flips. Consumers read IsEnabled and subscribe to Changed to react to toggles.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.TestTools.PerformanceMonitor
{
    /// <summary>
    /// Single, so every consumer shares one flag and one Changed event.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IPerformanceMonitorSettingsService))]
    public class PerformanceMonitorSettingsService : IPerformanceMonitorSettingsService
    {
        #region Fields

        private bool _isEnabled;
        
        #endregion

        #region IPerformanceMonitorSettingsService impl

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                // Assigning the current value returns early, so setting false when already false
                // raises no Changed event at all.
                if (_isEnabled == value)
                {
                    return;
                }

                _isEnabled = value;

                Changed.Raise();
            }
        }
        
        public event Action Changed;

        #endregion
    }
}
