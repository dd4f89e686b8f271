/*
 * Fluent TimeSpan builders for int and double counts of milliseconds, seconds, minutes and hours;
 * the singular names such as Hour and Second are aliases of the plural ones.
 */
using System;

namespace Core.Framework.Extension.Extensions {
    public static class NumberToTimeSpanExtensions {
        public static TimeSpan Seconds(this int seconds) {
            return TimeSpan.FromSeconds(seconds);
        }
        
        public static TimeSpan Seconds(this double seconds) {
            // Fractional seconds are accepted, so 1.5 gives one and a half seconds.
            return TimeSpan.FromSeconds(seconds);
        }

        public static TimeSpan Minutes(this int minute) {
            return TimeSpan.FromMinutes(minute);
        }

        public static TimeSpan Minute(this int minute) {
            return TimeSpan.FromMinutes(minute);
        }

        public static TimeSpan Hours(this int hours) {
            return TimeSpan.FromHours(hours);
        }

        public static TimeSpan Hour(this int hours) {
            return Hours(hours);
        }

        public static TimeSpan Second(this int second) {
            return Seconds(second);
        }

        public static TimeSpan Milliseconds(this int milliseconds) {
            return TimeSpan.FromMilliseconds(milliseconds);
        }

        public static TimeSpan Millisecond(this int millisecond) {
            return Milliseconds(millisecond);
        }

        public static TimeSpan Milliseconds(this double milliseconds) {
            // The span is built from ticks, so sub-millisecond parts survive: 1.5 gives 15000
            // ticks, and the cast truncates any fraction of a tick.
            return new TimeSpan((long)(milliseconds * TimeSpan.TicksPerMillisecond));
        }
    }
}
