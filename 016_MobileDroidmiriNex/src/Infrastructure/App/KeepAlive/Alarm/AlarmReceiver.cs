/*
 * Receives the broadcast fired by a scheduled alarm and forwards its intent to the registered
 * alarm handler once the app's Resolver is initialized, on the main thread.
 */
using System.Threading;
using Android.Content;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
  [BroadcastReceiver]
  public class AlarmReceiver : BroadcastReceiver
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AlarmReceiver");


    #region Overrides of BroadcastReceiver

    public override void OnReceive(Context context, Intent intent)
    {
      _logger.Info(nameof(OnReceive));

      // The intent is captured in the closure and handled later, possibly after OnReceive has
      // returned.
      Resolver.Instance
        .ExecuteInMainThreadWhenInitialized(() => Resolver.Instance.Resolve<IAlarmHandler>().Handle(intent), CancellationToken.None);
    }

    #endregion
  }
}
