/*
 * Runs each submitted command at once on the calling thread, with no queueing or thread switch.
 */
using Android.Runtime;
using Java.Lang;
using Java.Util.Concurrent;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection
{
    public class MainActivityLeakDetectedExecutor : Java.Lang.Object, IExecutor
    {
        public void Execute(IRunnable command)
        {
            command.Run();
        }
    }
}
