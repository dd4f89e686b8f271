/*
 * Android service reached by Firebase instance-id token refresh events through its intent filter.
 * After the base call and a log line, it forwards the refresh to the PushTokenRefreshEventSource
 * resolved from the root container, so token handling happens outside this service.
 */
using Android.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Firebase.Iid;
using Mobile.Domain.Application;
using Mobile.Infrastructure.Pushes.Token;

namespace Mobile.Droid.miriNex.Infrastructure.Pushes
{
  [Service]
  [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
  public class FirebaseInstanceIdAndroidService : FirebaseInstanceIdService
  {
    #region Fields

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FirebaseInstanceIdAndroidService));

    #endregion

    public override void OnTokenRefresh()
    {
      base.OnTokenRefresh();
      _logger.Info($"{nameof(OnTokenRefresh)}");

      RootResolver.Instance.Resolve<PushTokenRefreshEventSource>().OnTokenRefresh();
    }
  }
}
