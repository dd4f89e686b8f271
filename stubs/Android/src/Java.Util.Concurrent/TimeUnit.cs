namespace Java.Util.Concurrent
{
    public sealed class TimeUnit : Java.Lang.Object
    {
        public static readonly TimeUnit Nanoseconds = new TimeUnit("Nanoseconds", TimeSpan.FromTicks(1) / 100);
        public static readonly TimeUnit Microseconds = new TimeUnit("Microseconds", TimeSpan.FromTicks(10));
        public static readonly TimeUnit Milliseconds = new TimeUnit("Milliseconds", TimeSpan.FromMilliseconds(1));
        public static readonly TimeUnit Seconds = new TimeUnit("Seconds", TimeSpan.FromSeconds(1));
        public static readonly TimeUnit Minutes = new TimeUnit("Minutes", TimeSpan.FromMinutes(1));
        public static readonly TimeUnit Hours = new TimeUnit("Hours", TimeSpan.FromHours(1));
        public static readonly TimeUnit Days = new TimeUnit("Days", TimeSpan.FromDays(1));

        private readonly TimeSpan _unit;

        private TimeUnit(string name, TimeSpan unit)
        {
            Name = name;
            _unit = unit;
        }

        public string Name { get; }

        /// <summary>
        /// For every unit but nanoseconds, a duration beyond TimeSpan's range throws
        /// OverflowException here, whereas Java's TimeUnit conversions clamp to Long.MAX_VALUE or
        /// Long.MIN_VALUE.
        /// </summary>
        public TimeSpan ToTimeSpan(long duration) => Name == "Nanoseconds" ? TimeSpan.FromTicks(duration / 100) : _unit * duration;

        public long ToMillis(long duration) => (long)ToTimeSpan(duration).TotalMilliseconds;

        public long ToSeconds(long duration) => (long)ToTimeSpan(duration).TotalSeconds;

        public override string ToString() => Name.ToUpperInvariant();
    }
}
