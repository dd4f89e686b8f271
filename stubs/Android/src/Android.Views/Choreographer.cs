using Android.Runtime;

namespace Android.Views
{
    /// <summary>Frame callbacks on the main loop, one frame every 16 ms.</summary>
    public sealed class Choreographer : Java.Lang.Object
    {
        private const long FrameMillis = 16;
        private static Choreographer _instance;
        private readonly List<IFrameCallback> _callbacks = new List<IFrameCallback>();
        private bool _scheduled;

        private Choreographer() { }

        /// <summary>
        /// One shared instance for every thread, unlike Android, which keeps one instance per
        /// looper thread.
        /// </summary>
        public static Choreographer Instance => _instance ??= new Choreographer();

        public void PostFrameCallback(IFrameCallback callback)
        {
            _callbacks.Add(callback);
            Schedule(FrameMillis);
        }

        public void PostFrameCallbackDelayed(IFrameCallback callback, long delayMillis)
        {
            new Android.OS.Handler(Android.OS.Looper.MainLooper).PostDelayed(() => PostFrameCallback(callback), delayMillis);
        }

        /// <summary>
        /// Removes only the first entry of a callback posted more than once; Android removes every
        /// entry.
        /// </summary>
        public void RemoveFrameCallback(IFrameCallback callback) => _callbacks.Remove(callback);

        private void Schedule(long delay)
        {
            if (_scheduled)
                return;
            _scheduled = true;
            new Android.OS.Handler(Android.OS.Looper.MainLooper).PostDelayed(DoFrame, delay);
        }

        private void DoFrame()
        {
            _scheduled = false;
            var callbacks = _callbacks.ToArray();
            _callbacks.Clear();
            var frameTimeNanos = System.Diagnostics.Stopwatch.GetTimestamp() * (1_000_000_000L / System.Diagnostics.Stopwatch.Frequency);
            foreach (var callback in callbacks)
                callback.DoFrame(frameTimeNanos);
        }

        public interface IFrameCallback : IJavaObject
        {
            void DoFrame(long frameTimeNanos);
        }
    }
}
