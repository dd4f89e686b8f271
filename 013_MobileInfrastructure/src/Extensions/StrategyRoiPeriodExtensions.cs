/*
 * Converts domain ROI periods to protocol ROI time frames, the inverse of
 * ProtoTimeFrameRoiExtensions, so a period converted there and back comes out unchanged. All
 * becomes AllHistory and every other name matches.
 */
using System;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Infrastructure.Extensions
{
    public static class StrategyRoiPeriodExtensions
    {
        public static ProtoTimeFrameRoi ToProtoTimeFrameRoi(this StrategyRoiPeriod strategyRoiPeriod)
        {
            switch (strategyRoiPeriod)
            {
                case StrategyRoiPeriod.OneWeek: return ProtoTimeFrameRoi.OneWeek;
                case StrategyRoiPeriod.OneMonth: return ProtoTimeFrameRoi.OneMonth;
                case StrategyRoiPeriod.ThreeMonths: return ProtoTimeFrameRoi.ThreeMonths;
                case StrategyRoiPeriod.SixMonths: return ProtoTimeFrameRoi.SixMonths;
                case StrategyRoiPeriod.OneYear: return ProtoTimeFrameRoi.OneYear;
                case StrategyRoiPeriod.TwoYears: return ProtoTimeFrameRoi.TwoYears;
                case StrategyRoiPeriod.All: return ProtoTimeFrameRoi.AllHistory;
                // Unlisted values throw ArgumentOutOfRangeException.
                default: throw new ArgumentOutOfRangeException(nameof(strategyRoiPeriod), strategyRoiPeriod, null);
            }
        }
    }
}
