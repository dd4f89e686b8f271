/*
 * Converts protocol ROI time frames to domain ROI periods case by case, the inverse of
 * StrategyRoiPeriodExtensions. Every name matches except AllHistory, which becomes All.
 */
using System;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Infrastructure.Extensions
{
    public static class ProtoTimeFrameRoiExtensions
    {
        public static StrategyRoiPeriod ToStrategyRoiPeriod(this ProtoTimeFrameRoi protoTimeFrameRoi)
        {
            switch (protoTimeFrameRoi)
            {
                case ProtoTimeFrameRoi.OneWeek: return StrategyRoiPeriod.OneWeek;
                case ProtoTimeFrameRoi.OneMonth: return StrategyRoiPeriod.OneMonth;
                case ProtoTimeFrameRoi.ThreeMonths: return StrategyRoiPeriod.ThreeMonths;
                case ProtoTimeFrameRoi.SixMonths: return StrategyRoiPeriod.SixMonths;
                case ProtoTimeFrameRoi.OneYear: return StrategyRoiPeriod.OneYear;
                case ProtoTimeFrameRoi.TwoYears: return StrategyRoiPeriod.TwoYears;
                case ProtoTimeFrameRoi.AllHistory: return StrategyRoiPeriod.All;
                // A protocol value with no case here throws ArgumentOutOfRangeException instead of
                // falling back to some default period.
                default: throw new ArgumentOutOfRangeException(nameof(protoTimeFrameRoi), protoTimeFrameRoi, null);
            }
        }
    }
}
