namespace Android.Gms.Analytics
{
    /// <summary>Keeps the screen name; hits are dropped (nothing is recorded remotely).</summary>
    public sealed class Tracker : Java.Lang.Object
    {
        internal Tracker(string trackingId)
        {
            TrackingId = trackingId;
        }

        public string TrackingId { get; }

        public string ScreenName { get; private set; }

        public void SetScreenName(string screenName)
        {
            ScreenName = screenName;
        }

        public void Send(IDictionary<string, string> hit)
        {
        }
    }
}
