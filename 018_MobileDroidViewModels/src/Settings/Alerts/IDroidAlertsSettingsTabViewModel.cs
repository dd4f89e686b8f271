/*
 * Extends the shared alerts settings tab with the Android device cloud notification settings.
 */
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public interface IDroidAlertsSettingsTabViewModel : IAlertsSettingsTabViewModel
    {
        IDeviceCloudNotificationsSettingsViewModel DeviceCloudNotificationsSettings { get; }
    }
}
