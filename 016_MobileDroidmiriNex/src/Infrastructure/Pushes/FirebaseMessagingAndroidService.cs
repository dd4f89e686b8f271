/*
 * Android service that receives Firebase cloud messages through its messaging intent filter. It
 * forwards each message to the PushReceiver resolved from the root container and adds only
 * logging, so filtering and dispatch happen in PushReceiver.
 */
using Android.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Firebase.Messaging;
using Mobile.Domain.Application;

namespace Mobile.Droid.miriNex.Infrastructure.Pushes
{
  [Service]
  [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
  public class FirebaseMessagingAndroidService : FirebaseMessagingService
  {
    #region Fields

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FirebaseMessagingAndroidService));

    #endregion

    public override void OnMessageReceived(RemoteMessage message)
    {
      base.OnMessageReceived(message);
      _logger.Info($"{nameof(OnMessageReceived)}");

      RootResolver.Instance.Resolve<PushReceiver>().OnMessageReceived(message);
    }
  }
}
