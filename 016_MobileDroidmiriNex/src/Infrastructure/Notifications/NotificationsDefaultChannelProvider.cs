/*
 * Supplies the notification channel id. The first time the id is requested or registration is
 * called, it also creates that channel with the system. The flag is set before the version check,
 * so on Android below 8.0 (API 26), where channels do not exist, later calls also return at once.
 * The channel has high importance, vibration and the default notification sound.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Infrastructure.Notifications
{
  internal class NotificationsDefaultChannelProvider : INotificationsDefaultChannelProvider
  {
    #region Fields

    /// <summary>
    /// The flag is per instance and unsynchronized, so registration runs once per instance of this
    /// class.
    /// </summary>
    private bool _isRegistered;

    #endregion

    #region Methods

    public string GetChannelId()
    {
      RegisterNotificationsChannel();
      return CTRADER_DEFAULT_NOTIFICATIONS_CHANNEL_ID;
    }

    public void RegisterNotificationsChannel()
    {
      // to register once per app execution
      if (_isRegistered)
      {
        return;
      }

      _isRegistered = true;

      if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.O)
      {
        return;
      }

      NotificationChannel channel = new NotificationChannel(CTRADER_DEFAULT_NOTIFICATIONS_CHANNEL_ID,
          MobileStrings.NotificationsDefaultChannel_Title,
          NotificationImportance.High)
      {
        Description = MobileStrings.NotificationsDefaultChannel_Description
      };
      channel.EnableVibration(true);
      channel.SetSound(Settings.System.DefaultNotificationUri, null);

      // If the service is not a NotificationManager, no channel is created. The flag stays set, so
      // creation is not retried.
      if (Application.Context.GetSystemService(Context.NotificationService) is NotificationManager manager)
        manager.CreateNotificationChannel(channel);
    }

    #endregion

    #region Constants

    private const string CTRADER_DEFAULT_NOTIFICATIONS_CHANNEL_ID = "ctrader-alerts-notifications-channel";

    #endregion
  }
}
