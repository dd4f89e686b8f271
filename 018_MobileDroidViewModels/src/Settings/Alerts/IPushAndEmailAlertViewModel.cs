/*
 * Alert view model that adds a settable flag for push notifications.
 */
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public interface IPushAndEmailAlertViewModel : IAlertViewModel
    {
        bool IsPushNotificationsEnabled { get; set; }
    }
}
