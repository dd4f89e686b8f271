/*
 * Converts chart time frames to the server's trendbar periods and back. Going to the server, a
 * frame is first replaced by its parent frame from ChartFramePeriod when it has one, so a frame
 * the server doesn't support is asked for at the parent's resolution. Going back, each of the
 * fourteen server periods maps to exactly one domain frame. Both directions throw
 * ArgumentOutOfRangeException for values they don't handle. The pair is therefore not an exact
 * inverse: a frame with a parent comes back from the round trip as that parent frame.
 */
using Common.Domain.TrendBars;
using System;
using Core.Connection.Protobuf.Server.Common;
using Common.Domain.ChartFrames;

namespace Common.Infrastructure.Server.Trendbars
{

    public static class TimeFrameConverterExtension
    {
        public static ProtoTrendbarPeriod ToProtoTrendbarPeriod(this TimeFrame timeFrame)
        {
            // When GetParentTimeFrame returns null, the frame is taken to be one the server
            // supports directly and is used as it is.
            var serverTimeFrame = ChartFramePeriod.FromTimeFrame(timeFrame).GetParentTimeFrame() ?? timeFrame;
            
            switch (serverTimeFrame)
            {
                case TimeFrame.Minute:
                    return ProtoTrendbarPeriod.M1;
                case TimeFrame.Minute2:
                    return ProtoTrendbarPeriod.M2;
                case TimeFrame.Minute3:
                    return ProtoTrendbarPeriod.M3;
                case TimeFrame.Minute4:
                    return ProtoTrendbarPeriod.M4;
                case TimeFrame.Minute5:
                    return ProtoTrendbarPeriod.M5;
                case TimeFrame.Minute10:
                    return ProtoTrendbarPeriod.M10;
                case TimeFrame.Minute15:
                    return ProtoTrendbarPeriod.M15;
                case TimeFrame.Minute30:
                    return ProtoTrendbarPeriod.M30;
                case TimeFrame.Hour:
                    return ProtoTrendbarPeriod.H1;
                case TimeFrame.Hour4:
                    return ProtoTrendbarPeriod.H4;
                case TimeFrame.Hour12:
                    return ProtoTrendbarPeriod.H12;
                case TimeFrame.Daily:
                    return ProtoTrendbarPeriod.D1;
                case TimeFrame.Weekly:
                    return ProtoTrendbarPeriod.W1;
                case TimeFrame.Monthly:
                    return ProtoTrendbarPeriod.MN1;
                default:
                    // This is reached only if the parent lookup leaves a frame the server has no
                    // period for. The exception reports the resolved frame, not the one the caller
                    // passed in.
                    throw new ArgumentOutOfRangeException(nameof(serverTimeFrame), serverTimeFrame, $"Unexpected value: {serverTimeFrame}");
            }
        }

        /// <summary>
        /// This is the reverse mapping for bars and periods received from the server. It covers the
        /// same fourteen values that ToProtoTrendbarPeriod can produce.
        /// </summary>
        public static TimeFrame ToDomainTimeFrame(this ProtoTrendbarPeriod prodTrendbarPeriod)
        {
            switch (prodTrendbarPeriod)
            {
                case ProtoTrendbarPeriod.M1:
                    return TimeFrame.Minute;
                case ProtoTrendbarPeriod.M2:
                    return TimeFrame.Minute2;
                case ProtoTrendbarPeriod.M3:
                    return TimeFrame.Minute3;
                case ProtoTrendbarPeriod.M4:
                    return TimeFrame.Minute4;
                case ProtoTrendbarPeriod.M5:
                    return TimeFrame.Minute5;
                case ProtoTrendbarPeriod.M10:
                    return TimeFrame.Minute10;
                case ProtoTrendbarPeriod.M15:
                    return TimeFrame.Minute15;
                case ProtoTrendbarPeriod.M30:
                    return TimeFrame.Minute30;
                case ProtoTrendbarPeriod.H1:
                    return TimeFrame.Hour;
                case ProtoTrendbarPeriod.H4:
                    return TimeFrame.Hour4;
                case ProtoTrendbarPeriod.H12:
                    return TimeFrame.Hour12;
                case ProtoTrendbarPeriod.D1:
                    return TimeFrame.Daily;
                case ProtoTrendbarPeriod.W1:
                    return TimeFrame.Weekly;
                case ProtoTrendbarPeriod.MN1:
                    return TimeFrame.Monthly;
                default:
                    throw new ArgumentOutOfRangeException(nameof(prodTrendbarPeriod), prodTrendbarPeriod, $"Unexpected value: {prodTrendbarPeriod}");
            }
        }
    }

}
