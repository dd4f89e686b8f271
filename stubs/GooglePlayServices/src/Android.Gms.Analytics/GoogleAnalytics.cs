using Android.Content;

namespace Android.Gms.Analytics
{
    /// <summary>Google Analytics without a network: trackers take hits and send them nowhere.</summary>
    public sealed class GoogleAnalytics : Java.Lang.Object
    {
        private static readonly GoogleAnalytics _instance = new GoogleAnalytics();

        private GoogleAnalytics()
        {
        }

        public int LocalDispatchPeriod { get; private set; } = 1800;

        public static GoogleAnalytics GetInstance(Context context) => _instance;

        /// <summary>
        /// Only stored; Google Analytics dispatches queued hits at this period.
        /// </summary>
        public void SetLocalDispatchPeriod(int seconds)
        {
            LocalDispatchPeriod = seconds;
        }

        public Tracker NewTracker(string trackingId) => new Tracker(trackingId);
    }
}
