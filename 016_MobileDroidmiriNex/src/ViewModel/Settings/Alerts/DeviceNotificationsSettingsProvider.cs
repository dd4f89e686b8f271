/*
 * Reports that device notification settings are available only when the device's SDK level is
 * below Oreo; on Oreo and later the property is false.
 */
using Android.OS;
using Mobile.Droid.ViewModels.Settings.Alerts;

namespace Mobile.Droid.miriNex.ViewModel.Settings.Alerts
{
    public class DeviceNotificationsSettingsProvider : IDeviceNotificationsSettingsProvider
    {
        // Notifications channels added since API 26 (Oreo).
        public bool IsSettingsAvailable => Build.VERSION.SdkInt < BuildVersionCodes.O;
    }
}
