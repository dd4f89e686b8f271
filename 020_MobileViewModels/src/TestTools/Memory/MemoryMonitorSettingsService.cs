/*
 * Holds the on/off switch for the memory monitor and raises Changed whenever the value actually
 * flips. Consumers read IsEnabled and subscribe to Changed to react to toggles.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.TestTools.Memory
{
    /// <summary>
    /// Single, so every consumer shares one flag and one Changed event.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IMemoryMonitorSettingsService))]
    public class MemoryMonitorSettingsService : IMemoryMonitorSettingsService
    {
        #region Fields

        private bool _isEnabled;
        
        #endregion
        
        #region IMemoryMonitorSettingsService impl

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                // Assigning the current value returns early, so setting true twice raises Changed
                // once, only for the false-to-true transition.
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
