/*
 * Disposable sound and vibration notification toggles, with a visibility flag.
 */
using System;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public interface IDeviceCloudNotificationsSettingsViewModel : IDisposable
    {
        bool IsSoundEnabled { get; set; }
        bool IsVibrationEnabled { get; set; }
        bool IsVisible { get; }
    }
}
