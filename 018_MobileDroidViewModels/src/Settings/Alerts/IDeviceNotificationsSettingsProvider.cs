/*
 * Reports whether device notification settings are available.
 */
namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public interface IDeviceNotificationsSettingsProvider
    {
        bool IsSettingsAvailable { get; }
    }
}
