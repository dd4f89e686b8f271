using Android.Content;
using Com.Segment.Analytics.Integrations;

namespace Com.Segment.Analytics
{
    /// <summary>Segment without a network: the identified user is kept locally; tracked events are dropped.</summary>
    public sealed class Analytics : Java.Lang.Object
    {
        private static readonly object _sync = new object();
        private static Analytics _singleton;

        private Analytics(string writeKey, IReadOnlyList<Integration.Factory> factories)
        {
            WriteKey = writeKey;
            Factories = factories;
        }

        public enum LogLevel
        {
            None,
            Verbose,
        }

        public string WriteKey { get; }

        public IReadOnlyList<Integration.Factory> Factories { get; }

        public string UserId { get; private set; }

        public Traits Traits { get; private set; }

        /// <summary>The instance set by <see cref="SetSingletonInstance"/>; one without a write key if none was set.</summary>
        public static Analytics With(Context context)
        {
            lock (_sync)
            {
                return _singleton ??= new Analytics(null, Array.Empty<Integration.Factory>());
            }
        }

        /// <summary>As in Segment, the singleton can be set once, before anything asks for it.</summary>
        public static void SetSingletonInstance(Analytics analytics)
        {
            lock (_sync)
            {
                if (_singleton != null)
                {
                    throw new Java.Lang.IllegalStateException("Singleton instance already exists.");
                }

                _singleton = analytics;
            }
        }

        public void Identify(string userId, Traits traits, Options options)
        {
            // The new traits replace the stored ones, whereas Segment merges them into the traits
            // it already holds for the user.
            UserId = userId;
            Traits = traits;
        }

        public void Track(string eventName, Properties properties, Options options)
        {
        }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly string _writeKey;
            private readonly List<Integration.Factory> _factories = new List<Integration.Factory>();

            public Builder(Context context, string writeKey)
            {
                // The context is ignored and the write key is not checked, whereas Segment's
                // Builder rejects a null or empty key.
                _writeKey = writeKey;
            }

            /// <summary>
            /// The log level, attribution tracking and lifecycle tracking are accepted but have no
            /// effect in this stub.
            /// </summary>
            public Builder LogLevel(Analytics.LogLevel logLevel) => this;

            public Builder Use(Integration.Factory factory)
            {
                _factories.Add(factory);
                return this;
            }

            public Builder TrackAttributionInformation() => this;

            public Builder TrackApplicationLifecycleEvents() => this;

            public Analytics Build() => new Analytics(_writeKey, _factories.ToArray());
        }
    }
}
