/*
 * A started Android service with no work of its own: it logs each start command, returns NotSticky
 * so the system does not recreate it after killing it, and refuses binding by returning null.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive
{
  [Service]
  public class KeepAliveAndroidService : Service
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(KeepAliveAndroidService));


    #region Overrides of Service

    public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
    {
      _logger.Info(nameof(OnStartCommand));

      return StartCommandResult.NotSticky;
    }

    public override IBinder OnBind(Intent intent)
    {
      return null;
    }

    #endregion
  }
}
