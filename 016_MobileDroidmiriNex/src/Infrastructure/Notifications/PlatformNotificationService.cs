/*
 * Builds and posts a local Android notification from an IPlatformNotification. Each call takes a
 * new id from the id generator and uses it both for the posted notification and for the intents
 * behind its buttons. The channel comes from the channel provider, which creates it on first use.
 * Tapping the notification and its first button share one pending intent, which opens the app's
 * launch activity with the first link as data; an optional second button gets its own intent. Any
 * exception is logged and swallowed, so callers never see a failure.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Provider;
using AndroidX.Core.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Infrastructure.Notifications;
using Xamarin.Essentials;
using Uri = Android.Net.Uri;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.Notifications
{
  public class PlatformNotificationService : IPlatformNotificationService
  {
    #region Fields

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PlatformNotificationService));

    private readonly INotificationIdGenerator _notificationIdGenerator;
    private readonly INotificationsDefaultChannelProvider _notificationsDefaultChannelProvider;

    #endregion

    public PlatformNotificationService(INotificationsDefaultChannelProvider notificationsDefaultChannelProvider,
      INotificationIdGenerator notificationIdGenerator)
    {
      _notificationsDefaultChannelProvider = notificationsDefaultChannelProvider;
      _notificationIdGenerator = notificationIdGenerator;
    }

    #region Methods

    public void Show(IPlatformNotification notification)
    {
      try
      {
        _logger.Info($"Show {notification}");

        Context context = Application.Context;

        // A fresh id per call means each notification is posted separately rather than replacing
        // an earlier one.
        int notificationId = _notificationIdGenerator.GenerateNotificationId();

        // Tapping and the first button share this single intent. It is null when the context has
        // no package name.
        PendingIntent defaultAction = CreateIntent(context, Uri.Parse(notification.FirstActionLink), notificationId);

        string channelId = _notificationsDefaultChannelProvider.GetChannelId();

        // Falls back to the drawable's Resource id when Resources is null.
        int smallIcon = Application.Context.Resources?.GetIdentifier("ic_notification_white_24dp", "drawable", AppInfo.PackageName) ?? Resource.Drawable.ic_notification_white_24dp;

        // Priority, vibration and sound set on the builder affect devices below Android 8.0. From
        // 8.0 on, the channel's own settings govern them.
        NotificationCompat.Builder builder = new NotificationCompat.Builder(context, channelId)
          .SetAutoCancel(true)
          .SetContentIntent(defaultAction) // Set the intent that fires when the user taps the notification.
          .SetContentTitle(notification.Title)
          .SetContentText(notification.Body)
          .SetVisibility((int)NotificationVisibility.Public)
          .SetSmallIcon(smallIcon)
          .SetColor((int)Resource.Color.notification_accent.ColorFromResourceId())
          .SetStyle(new NotificationCompat.BigTextStyle().BigText(notification.Body))
          .SetPriority(NotificationCompat.PriorityMax) // heads-up support
          .SetWhen(0)
          .AddAction(smallIcon, notification.FirstActionTitle, defaultAction);

        // Only the second title is checked; the second link is used as given.
        if (notification.SecondActionTitle.HasChars())
        {
          PendingIntent secondAction = CreateIntent(context, Uri.Parse(notification.SecondActionLink), notificationId);
          builder.AddAction(smallIcon, notification.SecondActionTitle, secondAction);
        }

        if (notification.IsVibrationRequired)
        {
          // The pattern alternates wait and vibrate durations in milliseconds: wait 500 ms, then
          // vibrate 500 ms.
          builder.SetVibrate(new long[] { 500, 500 });
        }

        if (notification.IsSoundRequired)
        {
          builder.SetSound(Settings.System.DefaultNotificationUri);
        }

        Notification n = builder.Build();

        NotificationManagerCompat notificationManager = NotificationManagerCompat.From(Application.Context);
        // It matters: because with one notification Id the different actions will work injustified.
        notificationManager.Notify(notificationId, n);
      }
      catch (Exception e)
      {
        _logger.Error(e, $"Warning: could not show a local notification {notification}.");
        _logger.Info("For QA: Please, re-open this task: https://issues.example/issue/CTXM-4576");
      }
    }

    /// <summary>
    /// Wraps the app's launch intent and uses the notification id as its action. Android matches
    /// pending intents by action and data but not by extras, so this keeps each notification's
    /// intents distinct.
    /// </summary>
    private static PendingIntent? CreateIntent(Context context, Uri uri, int notificationId)
    {
      if (context.PackageName is null)
      {
        return null;
      }

      Intent? intent = Application.Context.PackageManager?.GetLaunchIntentForPackage(context.PackageName)
        ?.SetData(uri)
        .SetAction(notificationId.ToString())
        .PutExtra("notificationId", notificationId);

      // Request code 0 is shared by every notification; the action and data set above keep the
      // intents apart. OneShot means the shared tap-and-first-button intent can be sent only once.
      PendingIntent pendingIntent = PendingIntent.GetActivity(context, 0, intent, PendingIntentFlags.OneShot);
      _logger.Info($"PendingIntent is NULL = {pendingIntent is null}");
      return pendingIntent;
    }

    #endregion
  }
}
