/*
 * Registers a broadcast receiver for the boot-completed intent through attributes. On receipt it
 * only writes an info log entry and does nothing else.
 */
using Android.App;
using Android.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    [BroadcastReceiver]
    [IntentFilter(new[] {Intent.ActionBootCompleted})]
    public class BootReceiver : BroadcastReceiver
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BootReceiver");

        public override void OnReceive(Context context, Intent intent)
        {
            _logger.Info("OnReceive");
        }
    }
}
