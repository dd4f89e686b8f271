using System.Diagnostics;

namespace Android.OS
{
    public static class SystemClock
    {
        /// <summary>
        /// Counts from this class's first use, not from boot as in Android.
        /// </summary>
        private static readonly Stopwatch _sinceStart = Stopwatch.StartNew();

        public static long UptimeMillis() => _sinceStart.ElapsedMilliseconds;

        public static long ElapsedRealtime() => _sinceStart.ElapsedMilliseconds;

        public static long ElapsedRealtimeNanos() => _sinceStart.Elapsed.Ticks * 100;

        public static long CurrentThreadTimeMillis() => _sinceStart.ElapsedMilliseconds;
    }
}
