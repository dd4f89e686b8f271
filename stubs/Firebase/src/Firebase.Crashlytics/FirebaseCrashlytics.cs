namespace Firebase.Crashlytics
{
    /// <summary>Crash reporting without a server: log lines, keys and exceptions are kept in memory and sent nowhere.</summary>
    public sealed class FirebaseCrashlytics : Java.Lang.Object
    {
        private const int MaxLogLines = 64;

        private readonly object _sync = new object();
        private readonly Queue<string> _log = new Queue<string>();
        private readonly Dictionary<string, string> _customKeys = new Dictionary<string, string>();
        private readonly List<Java.Lang.Throwable> _recordedExceptions = new List<Java.Lang.Throwable>();

        private FirebaseCrashlytics()
        {
        }

        public static FirebaseCrashlytics Instance { get; } = new FirebaseCrashlytics();

        /// <summary>
        /// Starts false here, while Crashlytics collection is on by default unless the app's
        /// manifest turns it off.
        /// </summary>
        public bool IsCrashlyticsCollectionEnabled { get; private set; }

        public void SetCrashlyticsCollectionEnabled(bool enabled)
        {
            IsCrashlyticsCollectionEnabled = enabled;
        }

        /// <summary>Keeps the last lines only, as the real log does.</summary>
        public void Log(string message)
        {
            lock (_sync)
            {
                _log.Enqueue(message);
                if (_log.Count > MaxLogLines)
                {
                    _log.Dequeue();
                }
            }
        }

        public void SetCustomKey(string key, string value)
        {
            lock (_sync)
            {
                _customKeys[key] = value;
            }
        }

        public void RecordException(Java.Lang.Throwable throwable)
        {
            lock (_sync)
            {
                _recordedExceptions.Add(throwable);
            }
        }
    }
}
