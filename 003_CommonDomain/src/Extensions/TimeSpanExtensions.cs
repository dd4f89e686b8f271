/*
 * Formats a latency for display as a number followed by ms, and shows N/A when the nullable
 * latency has no value.
 */
using System;

namespace Common.Domain.Extensions
{
    public static class TimeSpanExtensions
    {
        public static string ToLatencyString(this TimeSpan latency)
        {
            return latency.Milliseconds + " ms";
        }

        public static string ToLatencyString(this TimeSpan? latency)
        {
            if (latency == null)
                return "N/A";

            return latency.Value.ToLatencyString();
        }
    }
}
