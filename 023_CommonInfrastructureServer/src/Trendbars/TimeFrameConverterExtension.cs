using Common.Domain.TrendBars;
using System;
using Core.Connection.Protobuf.Server.Common;
using Common.Domain.ChartFrames;

namespace Common.Infrastructure.Server.Trendbars
{

    /// <summary>
    /// Maps chart periods between the app's TimeFrame and the server's ProtoTrendbarPeriod; both
    /// directions throw ArgumentOutOfRangeException on any value not listed.
    /// </summary>
    public static class TimeFrameConverterExtension
    {
        public static ProtoTrendbarPeriod ToProtoTrendbarPeriod(this TimeFrame timeFrame)
        {
            // Frames that have a parent frame are requested from the server at that parent period;
            // frames with no parent (null) are sent as they are.
            var serverTimeFrame = ChartFramePeriod.FromTimeFrame(timeFrame).GetParentTimeFrame() ?? timeFrame;
            
            // Only the fourteen server periods below are accepted; a frame whose resolved period
            // is outside them throws instead of being sent.
            switch (serverTimeFrame)
            {
                case TimeFrame.M1:
                    return ProtoTrendbarPeriod.M1;
                case TimeFrame.M2:
                    return ProtoTrendbarPeriod.M2;
                case TimeFrame.M3:
                    return ProtoTrendbarPeriod.M3;
                case TimeFrame.M4:
                    return ProtoTrendbarPeriod.M4;
                case TimeFrame.M5:
                    return ProtoTrendbarPeriod.M5;
                case TimeFrame.M10:
                    return ProtoTrendbarPeriod.M10;
                case TimeFrame.M15:
                    return ProtoTrendbarPeriod.M15;
                case TimeFrame.M30:
                    return ProtoTrendbarPeriod.M30;
                case TimeFrame.H1:
                    return ProtoTrendbarPeriod.H1;
                case TimeFrame.H4:
                    return ProtoTrendbarPeriod.H4;
                case TimeFrame.H12:
                    return ProtoTrendbarPeriod.H12;
                case TimeFrame.D1:
                    return ProtoTrendbarPeriod.D1;
                case TimeFrame.W1:
                    return ProtoTrendbarPeriod.W1;
                case TimeFrame.MN1:
                    return ProtoTrendbarPeriod.MN1;
                default:
                    throw new ArgumentOutOfRangeException(nameof(serverTimeFrame), serverTimeFrame, $"Unexpected value: {serverTimeFrame}");
            }
        }

        /// <summary>
        /// Inverse mapping for periods the server sends; every server period maps to the TimeFrame
        /// of the same name, so a round trip keeps a server period unchanged.
        /// </summary>
        public static TimeFrame ToDomainTimeFrame(this ProtoTrendbarPeriod prodTrendbarPeriod)
        {
            switch (prodTrendbarPeriod)
            {
                case ProtoTrendbarPeriod.M1:
                    return TimeFrame.M1;
                case ProtoTrendbarPeriod.M2:
                    return TimeFrame.M2;
                case ProtoTrendbarPeriod.M3:
                    return TimeFrame.M3;
                case ProtoTrendbarPeriod.M4:
                    return TimeFrame.M4;
                case ProtoTrendbarPeriod.M5:
                    return TimeFrame.M5;
                case ProtoTrendbarPeriod.M10:
                    return TimeFrame.M10;
                case ProtoTrendbarPeriod.M15:
                    return TimeFrame.M15;
                case ProtoTrendbarPeriod.M30:
                    return TimeFrame.M30;
                case ProtoTrendbarPeriod.H1:
                    return TimeFrame.H1;
                case ProtoTrendbarPeriod.H4:
                    return TimeFrame.H4;
                case ProtoTrendbarPeriod.H12:
                    return TimeFrame.H12;
                case ProtoTrendbarPeriod.D1:
                    return TimeFrame.D1;
                case ProtoTrendbarPeriod.W1:
                    return TimeFrame.W1;
                case ProtoTrendbarPeriod.MN1:
                    return TimeFrame.MN1;
                default:
                    throw new ArgumentOutOfRangeException(nameof(prodTrendbarPeriod), prodTrendbarPeriod, $"Unexpected value: {prodTrendbarPeriod}");
            }
        }
    }

}
