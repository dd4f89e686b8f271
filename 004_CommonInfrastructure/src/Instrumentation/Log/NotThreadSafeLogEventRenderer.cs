/*
 * Formats a log event as one pipe-separated line: elapsed milliseconds, a timestamp in the form
 * yyyy-MM-dd HH:mm:ss.ffff, the level, "TID:" with the thread id and name, the logger name, the
 * message, and the exception when one is present. All rendering goes through one reused
 * StringBuilder, so one instance must not render on two threads at once. Integers and date parts
 * are written digit by digit instead of through culture-aware formatting.
 */
using System;

namespace Common.Infrastructure.Instrumentation.Log
{
    using System.Linq;
    using System.Text;

    public class NotThreadSafeLogEventRenderer : INotThreadSafeLogEventRenderer
    {
        /// <summary>
        /// Cleared at the start of each Render call. The text is copied out with ToString before
        /// Render returns, so later calls never alter an earlier result.
        /// </summary>
        private readonly StringBuilder _stringBuilder;
        private readonly string _innerExceptionSeparator = Environment.NewLine;
        private const int MaxInitialRenderBufferLength = 16384;
        private const int MaxInnerExceptionLevel = 10;
        private const string Separator = "|";

        /// <summary>
        /// Digit lookup indexed by a value from 0 to 9.
        /// </summary>
        private static readonly char[] _charToInt = new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        
        public NotThreadSafeLogEventRenderer()
        {
            _stringBuilder = new StringBuilder(MaxInitialRenderBufferLength);
        }

        public RenderedLogEvent Render(ILogEvent logEvent)
        {
            _stringBuilder.Clear();

            // If one large event grew the buffer past 16384 characters, the capacity is cut back
            // so the extra memory is not held. Clear has already set Length to 0, so the new
            // capacity can't fall below the length.
            if (_stringBuilder.Capacity > MaxInitialRenderBufferLength)
            {
                _stringBuilder.Capacity = MaxInitialRenderBufferLength;
            }

            Append(_stringBuilder, logEvent);

            var logEventText = _stringBuilder.ToString();
            return new RenderedLogEvent(logEventText, logEvent);
        }

        private void Append(StringBuilder builder, ILogEvent logEvent)
        {
            AppendTimeFromStart(builder, logEvent);
            builder.Append(Separator);
            AppendDate(builder, logEvent.Timestamp);
            builder.Append(Separator);
            AppendLogLevel(builder, logEvent);
            builder.Append(Separator);
            builder.Append("TID:");
            AppendInvariant(builder, logEvent.ThreadId);
            builder.Append(':');
            AppendThreadName(builder, logEvent);
            builder.Append(Separator);
            AppendLoggerName(builder, logEvent);
            builder.Append(Separator);
            AppendMessage(builder, logEvent);
            AppendExceptionWithSeparator(builder, logEvent);
        }

        private void AppendTimeFromStart(StringBuilder builder, ILogEvent logEvent)
        {
            AppendInvariant(builder, logEvent.MillisecondsFromStart);
            builder.Append("ms");
        }

        private void AppendThreadName(StringBuilder builder, ILogEvent logEvent)
        {
            builder.Append(logEvent.ThreadName);
        }

        /// <summary>
        /// unchecked keeps negation from throwing for int.MinValue. -int.MinValue wraps back to
        /// int.MinValue, and the uint cast reads it as 2147483648, which is the correct magnitude.
        /// For -42 the output is "-" followed by "42".
        /// </summary>
        private void AppendInvariant(StringBuilder builder, int value)
        {
            if (value < 0)
            {
                builder.Append('-');
                var absoluteValue = unchecked((uint)-value);

                AppendULong(builder, absoluteValue);
            }
            else
            {
                AppendULong(builder, (ulong)value);
            }
        }

        private void AppendInvariant(StringBuilder builder, long value)
        {
            if (value < 0)
            {
                builder.Append('-');

                // The same wraparound trick applies for long.MinValue, giving 9223372036854775808.
                var absoluteValue = unchecked((ulong)-value);

                AppendULong(builder, absoluteValue);
            }
            else
            {
                AppendULong(builder, (ulong)value);
            }
        }

        /// <summary>
        /// Counts the digits, appends that many '0' characters, then overwrites them from the
        /// right. For 305: the count is 3, "000" is appended, then the last position gets 5, the
        /// middle gets 0 and the first gets 3, giving "305".
        /// </summary>
        private static void AppendULong(StringBuilder builder, ulong value)
        {
            if (value == 0)
            {
                builder.Append('0');
                return;
            }

            var count = 0;
            var positiveValue = value;
            do
            {
                positiveValue /= 10;
                count++;
            }
            while (positiveValue > 0);
            builder.Append('0', count);

            var index = builder.Length;
            while (count > 0)
            {
                count--;
                index--;
                builder[index] = _charToInt[value % 10];
                value /= 10;
            }
        }

        private static void AppendLogLevel(StringBuilder builder, ILogEvent logEvent)
        {
            builder.Append(logEvent.Level.Name);
        }

        private static void AppendLoggerName(StringBuilder builder, ILogEvent logEvent)
        {
            builder.Append(logEvent.LoggerName);
        }

        private static void AppendMessage(StringBuilder builder, ILogEvent logEvent)
        {
            logEvent.AppendFormatted(builder);
        }

        private void AppendExceptionWithSeparator(StringBuilder builder, ILogEvent logEvent)
        {
            if (logEvent.Exception == null)
            {
                return;
            }

            builder.Append(Separator);
            // Append(object) calls Exception.ToString, which includes the type, message, stack
            // trace and inner exceptions.
            builder.Append(logEvent.Exception);
        }

        private void AppendInnerException(System.Text.StringBuilder builder, Exception currentException)
        {
            builder.Append(_innerExceptionSeparator);
            AppendToString(builder, currentException);
        }

        private void AppendToString(StringBuilder sb, Exception ex)
        {
            sb.Append(ex);
        }

        /// <summary>
        /// The fractional part is the ticks within the current second divided by 1000, giving
        /// tenths of a millisecond. For example, 0.5 s is 5,000,000 ticks, which becomes 5000 and
        /// is written as "5000". The largest value is 9,999,999 / 1000 = 9999, so four digits
        /// always suffice.
        /// </summary>
        private void AppendDate(StringBuilder builder, DateTime logEventTimestamp)
        {
            Append4DigitsZeroPadded(builder, logEventTimestamp.Year);
            builder.Append('-');
            Append2DigitsZeroPadded(builder, logEventTimestamp.Month);
            builder.Append('-');
            Append2DigitsZeroPadded(builder, logEventTimestamp.Day);
            builder.Append(' ');
            Append2DigitsZeroPadded(builder, logEventTimestamp.Hour);
            builder.Append(':');
            Append2DigitsZeroPadded(builder, logEventTimestamp.Minute);
            builder.Append(':');
            Append2DigitsZeroPadded(builder, logEventTimestamp.Second);
            builder.Append('.');
            const int ticksPerTenthOfMillisecond = 1000;
            Append4DigitsZeroPadded(builder, (int)(logEventTimestamp.Ticks % TimeSpan.TicksPerSecond) / ticksPerTenthOfMillisecond);
        }
        /// <summary>
        /// The constant holds 10, so this division and remainder yield the tens and units digits; 7
        /// becomes "07". The output is exact only for 0 to 99.
        /// </summary>
        private static void Append2DigitsZeroPadded(StringBuilder builder, int number)
        {
            builder.Append((char)('0' + (number / MaxInnerExceptionLevel)));
            builder.Append((char)('0' + (number % MaxInnerExceptionLevel)));
        }
        /// <summary>
        /// Writes the thousands, hundreds, tens and units digits; 987 becomes "0987". The output is
        /// exact only for 0 to 9999.
        /// </summary>
        private static void Append4DigitsZeroPadded(StringBuilder builder, int number)
        {
            builder.Append((char)('0' + (number / 1000 % MaxInnerExceptionLevel)));
            builder.Append((char)('0' + (number / 100 % MaxInnerExceptionLevel)));
            builder.Append((char)('0' + ((number / MaxInnerExceptionLevel) % MaxInnerExceptionLevel)));
            builder.Append((char)('0' + ((number / 1) % MaxInnerExceptionLevel)));
        }
    }
}
