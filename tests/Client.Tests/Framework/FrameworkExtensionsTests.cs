/*
 * Tests framework extension methods: week boundaries and seconds into the week on DateTime,
 * Unix-millisecond conversion both ways, parsing stack-trace text into method names and parameter
 * types, and bool arrays as one byte per value.
 */
using System;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Application.Exceptions;
using Core.Framework.Extension.Time;
using Xunit;

namespace Client.Tests.Framework
{
    public class FrameworkExtensionsTests
    {
        [Fact]
        public void WeekSteps_SundayBelongsToWeekOfPreviousMonday_AndUnixTimeReadsLocalAsUtc()
        {
            var sunday = new DateTime(2024, 5, 5, 18, 30, 0);

            // 5 May 2024 is a Sunday, yet its week starts on Monday 29 April and ends at the last
            // tick of that Sunday.
            Assert.Equal(new DateTime(2024, 4, 29), sunday.ThisWeekMonday());
            Assert.Equal(new DateTime(2024, 5, 6), sunday.NextWeekMonday());
            Assert.Equal(new DateTime(2024, 5, 5).AddDays(1).AddTicks(-1), sunday.EndOfTheWeek());
            // These seconds count from Sunday 00:00: Sunday 18:30 gives 66600, and Monday 01:00 is
            // 25 hours later, 90000.
            Assert.Equal(18 * 3600 + 30 * 60, sunday.GetSecondsFromStartOfTheWeek());
            Assert.Equal(90000, new DateTime(2024, 5, 6, 1, 0, 0).GetSecondsFromStartOfTheWeek());

            var utc = new DateTime(2024, 5, 5, 18, 30, 0, 123, DateTimeKind.Utc);
            var milliseconds = utc.GetTotalMillisecondsFrom1970();
            // 1714933800123 ms after 1970-01-01 is 18:30:00.123 UTC that day.
            Assert.Equal(1714933800123L, milliseconds);
            Assert.Equal(utc, milliseconds.GetDateTimeFromMilliseconds());
            Assert.Equal(milliseconds, utc.ToLocalTime().GetTotalMillisecondsFrom1970());
        }

        [Fact]
        public void StackTraceParser_ReadsFrameNamesAndParameterTypes_SkippingOtherLines()
        {
            var stackTrace =
                "   at Ns.Loader.Load(String path, Int32 count) in C:\\src\\Loader.cs:line 12\n" +
                "--- End of stack trace from previous location ---\n" +
                "   at Ns.Program.Main()";

            var methods = new StackTraceParser().GetMethodsFrom(stackTrace, true).ToList();

            Assert.Equal(2, methods.Count);
            Assert.Equal("Ns.Loader.Load", methods[0].Name);
            Assert.Equal(new[] { "String", "Int32" }, methods[0].Parameters);
            Assert.Equal("Ns.Program.Main", methods[1].Name);
            Assert.Empty(methods[1].Parameters);
            Assert.Empty(new StackTraceParser().GetMethodsFrom(null, true));
        }

        [Fact]
        public void BoolsToBytesAndBack_OneByteEach()
        {
            var bytes = new[] { true, false, true }.ToByteArray();

            Assert.Equal(new byte[] { 1, 0, 1 }, bytes);
            Assert.Equal(new[] { true, false, true }, bytes.ToStructArray<bool>());
        }
    }
}
