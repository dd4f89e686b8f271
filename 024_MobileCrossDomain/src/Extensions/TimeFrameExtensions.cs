/*
 * Translates chart frame periods between the domain's ChartFramePeriod and the API TimeFrame in
 * both directions. The period kind, whether time, tick, Renko or range, picks the table that is
 * used. ToApiTimeFrame goes from domain to API and ToFrontendFramePeriod goes back, each by a
 * fixed list of supported values. The two lists mirror each other, so a value added to only one
 * side makes the other direction throw for it. The bare name TimeFrame means the API type here, so
 * the domain enum is always written out in full to keep the two apart.
 */
using System;
using Common.Domain.ChartFrames;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;
using dorlaTor.API;
using TimeFrame = dorlaTor.API.TimeFrame;

namespace Mobile.CrossDomain.Extensions
{
    /// <summary>
    /// Stateless extension methods. The conversions share no data with each other, so only their
    /// matching value tables tie them together, and those must be kept in step by hand.
    /// </summary>
    public static class TimeFrameExtensions
    {
        /// <summary>
        /// Reads FramePeriodType first and then unwraps the matching typed period through
        /// ToTimeFramePeriod, ToTickFramePeriod, ToRenkoFramePeriod or ToRangeFramePeriod. Only the
        /// branch for that kind runs, so none of the other accessors is called. Renko and range
        /// periods carry plain numbers, and only the listed sizes are accepted. Renko takes 1 to
        /// 10, then 15 to 50 in steps of five, then 100. Range takes 1 to 5, 8, 10, 20, 30, 50, 80,
        /// 100, 150, 200, 300, 500, 800, 1000, 2000, 5000, 7500 and 10000. For example, a range
        /// period of 8 returns Range8, but a Renko period of 12 matches no arm. An unlisted value
        /// throws ArgumentOutOfRangeException naming chartFramePeriod, and an unrecognised kind
        /// throws ArgumentException whose message includes the kind.
        /// </summary>
        public static TimeFrame ToApiTimeFrame(this ChartFramePeriod chartFramePeriod) =>
            chartFramePeriod.FramePeriodType switch
            {
                ChartFramePeriodType.TimeFrame => chartFramePeriod.ToTimeFramePeriod().Value switch
                {
                    Common.Domain.TrendBars.TimeFrame.Minute => TimeFrame.Minute,
                    Common.Domain.TrendBars.TimeFrame.Minute2 => TimeFrame.Minute2,
                    Common.Domain.TrendBars.TimeFrame.Minute3 => TimeFrame.Minute3,
                    Common.Domain.TrendBars.TimeFrame.Minute4 => TimeFrame.Minute4,
                    Common.Domain.TrendBars.TimeFrame.Minute5 => TimeFrame.Minute5,
                    Common.Domain.TrendBars.TimeFrame.Minute6 => TimeFrame.Minute6,
                    Common.Domain.TrendBars.TimeFrame.Minute7 => TimeFrame.Minute7,
                    Common.Domain.TrendBars.TimeFrame.Minute8 => TimeFrame.Minute8,
                    Common.Domain.TrendBars.TimeFrame.Minute9 => TimeFrame.Minute9,
                    Common.Domain.TrendBars.TimeFrame.Minute10 => TimeFrame.Minute10,
                    Common.Domain.TrendBars.TimeFrame.Minute15 => TimeFrame.Minute15,
                    Common.Domain.TrendBars.TimeFrame.Minute20 => TimeFrame.Minute20,
                    Common.Domain.TrendBars.TimeFrame.Minute30 => TimeFrame.Minute30,
                    Common.Domain.TrendBars.TimeFrame.Minute45 => TimeFrame.Minute45,
                    Common.Domain.TrendBars.TimeFrame.Hour => TimeFrame.Hour,
                    Common.Domain.TrendBars.TimeFrame.Hour2 => TimeFrame.Hour2,
                    Common.Domain.TrendBars.TimeFrame.Hour3 => TimeFrame.Hour3,
                    Common.Domain.TrendBars.TimeFrame.Hour4 => TimeFrame.Hour4,
                    Common.Domain.TrendBars.TimeFrame.Hour6 => TimeFrame.Hour6,
                    Common.Domain.TrendBars.TimeFrame.Hour8 => TimeFrame.Hour8,
                    Common.Domain.TrendBars.TimeFrame.Hour12 => TimeFrame.Hour12,
                    Common.Domain.TrendBars.TimeFrame.Daily => TimeFrame.Daily,
                    Common.Domain.TrendBars.TimeFrame.Day2 => TimeFrame.Day2,
                    Common.Domain.TrendBars.TimeFrame.Day3 => TimeFrame.Day3,
                    Common.Domain.TrendBars.TimeFrame.Weekly => TimeFrame.Weekly,
                    Common.Domain.TrendBars.TimeFrame.Monthly => TimeFrame.Monthly,
                    _ => throw new ArgumentOutOfRangeException(nameof(chartFramePeriod))
                },
                ChartFramePeriodType.TickFrame => chartFramePeriod.ToTickFramePeriod().Value switch
                {
                    TickBarVolume.T1 => TimeFrame.Tick,
                    TickBarVolume.T2 => TimeFrame.Tick2,
                    TickBarVolume.T3 => TimeFrame.Tick3,
                    TickBarVolume.T4 => TimeFrame.Tick4,
                    TickBarVolume.T5 => TimeFrame.Tick5,
                    TickBarVolume.T6 => TimeFrame.Tick6,
                    TickBarVolume.T7 => TimeFrame.Tick7,
                    TickBarVolume.T8 => TimeFrame.Tick8,
                    TickBarVolume.T9 => TimeFrame.Tick9,
                    TickBarVolume.T10 => TimeFrame.Tick10,
                    TickBarVolume.T15 => TimeFrame.Tick15,
                    TickBarVolume.T20 => TimeFrame.Tick20,
                    TickBarVolume.T25 => TimeFrame.Tick25,
                    TickBarVolume.T30 => TimeFrame.Tick30,
                    TickBarVolume.T40 => TimeFrame.Tick40,
                    TickBarVolume.T50 => TimeFrame.Tick50,
                    TickBarVolume.T60 => TimeFrame.Tick60,
                    TickBarVolume.T80 => TimeFrame.Tick80,
                    TickBarVolume.T90 => TimeFrame.Tick90,
                    TickBarVolume.T100 => TimeFrame.Tick100,
                    TickBarVolume.T150 => TimeFrame.Tick150,
                    TickBarVolume.T200 => TimeFrame.Tick200,
                    TickBarVolume.T250 => TimeFrame.Tick250,
                    TickBarVolume.T300 => TimeFrame.Tick300,
                    TickBarVolume.T500 => TimeFrame.Tick500,
                    TickBarVolume.T750 => TimeFrame.Tick750,
                    TickBarVolume.T1000 => TimeFrame.Tick1000,
                    _ => throw new ArgumentOutOfRangeException(nameof(chartFramePeriod))
                },
                ChartFramePeriodType.RenkoFrame => chartFramePeriod.ToRenkoFramePeriod().Value switch
                {
                    1 => TimeFrame.Renko1,
                    2 => TimeFrame.Renko2,
                    3 => TimeFrame.Renko3,
                    4 => TimeFrame.Renko4,
                    5 => TimeFrame.Renko5,
                    6 => TimeFrame.Renko6,
                    7 => TimeFrame.Renko7,
                    8 => TimeFrame.Renko8,
                    9 => TimeFrame.Renko9,
                    10 => TimeFrame.Renko10,
                    15 => TimeFrame.Renko15,
                    20 => TimeFrame.Renko20,
                    25 => TimeFrame.Renko25,
                    30 => TimeFrame.Renko30,
                    35 => TimeFrame.Renko35,
                    40 => TimeFrame.Renko40,
                    45 => TimeFrame.Renko45,
                    50 => TimeFrame.Renko50,
                    100 => TimeFrame.Renko100,
                    _ => throw new ArgumentOutOfRangeException(nameof(chartFramePeriod))
                },
                ChartFramePeriodType.RangeFrame => chartFramePeriod.ToRangeFramePeriod().Value switch
                {
                    1 => TimeFrame.Range1,
                    2 => TimeFrame.Range2,
                    3 => TimeFrame.Range3,
                    4 => TimeFrame.Range4,
                    5 => TimeFrame.Range5,
                    8 => TimeFrame.Range8,
                    10 => TimeFrame.Range10,
                    20 => TimeFrame.Range20,
                    30 => TimeFrame.Range30,
                    50 => TimeFrame.Range50,
                    80 => TimeFrame.Range80,
                    100 => TimeFrame.Range100,
                    150 => TimeFrame.Range150,
                    200 => TimeFrame.Range200,
                    300 => TimeFrame.Range300,
                    500 => TimeFrame.Range500,
                    800 => TimeFrame.Range800,
                    1000 => TimeFrame.Range1000,
                    2000 => TimeFrame.Range2000,
                    5000 => TimeFrame.Range5000,
                    7500 => TimeFrame.Range7500,
                    10000 => TimeFrame.Range10000,
                    _ => throw new ArgumentOutOfRangeException(nameof(chartFramePeriod))
                },
                _ => throw new ArgumentException($"Unknown FramePeriodType: {chartFramePeriod.FramePeriodType}")
            };

        /// <summary>
        /// Reverses ToApiTimeFrame with a chain of equality tests, tried from top to bottom, where
        /// the first match builds the result. Time and tick values map back to the domain TimeFrame
        /// and TickBarVolume enums through FromTimeFrame and FromTickBarVolume. Renko and range
        /// values instead pass their numeric size to FromRenkoHeightValue or FromRangeHeightValue,
        /// so Range8 becomes FromRangeHeightValue(8). The chain uses == rather than a switch, and
        /// each tested API value appears once, so the order of the tests does not change which
        /// branch wins. A value that is not listed, such as any API frame missing from these four
        /// groups, reaches the final throw as ArgumentOutOfRangeException naming timeFrame.
        /// </summary>
        public static ChartFramePeriod ToFrontendFramePeriod(this TimeFrame timeFrame) =>
            timeFrame == TimeFrame.Minute
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Minute)
            : timeFrame == TimeFrame.Minute2
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Minute2)
            : timeFrame == TimeFrame.Minute3
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Minute3)
            : timeFrame == TimeFrame.Minute4
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Minute4)
            : timeFrame == TimeFrame.Minute5
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Minute5)
            : timeFrame == TimeFrame.Minute6
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Minute6)
            : timeFrame == TimeFrame.Minute7
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Minute7)
            : timeFrame == TimeFrame.Minute8
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Minute8)
            : timeFrame == TimeFrame.Minute9
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Minute9)
            : timeFrame == TimeFrame.Minute10
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Minute10)
            : timeFrame == TimeFrame.Minute15
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Minute15)
            : timeFrame == TimeFrame.Minute20
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Minute20)
            : timeFrame == TimeFrame.Minute30
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Minute30)
            : timeFrame == TimeFrame.Minute45
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Minute45)
            : timeFrame == TimeFrame.Hour
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Hour)
            : timeFrame == TimeFrame.Hour2
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Hour2)
            : timeFrame == TimeFrame.Hour3
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Hour3)
            : timeFrame == TimeFrame.Hour4
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Hour4)
            : timeFrame == TimeFrame.Hour6
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Hour6)
            : timeFrame == TimeFrame.Hour8
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Hour8)
            : timeFrame == TimeFrame.Hour12
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Hour12)
            : timeFrame == TimeFrame.Daily
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Daily)
            : timeFrame == TimeFrame.Day2
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Day2)
            : timeFrame == TimeFrame.Day3
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Day3)
            : timeFrame == TimeFrame.Weekly
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Weekly)
            : timeFrame == TimeFrame.Monthly
                ? ChartFramePeriod.FromTimeFrame(Common.Domain.TrendBars.TimeFrame.Monthly)
            : timeFrame == TimeFrame.Tick
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T1)
            : timeFrame == TimeFrame.Tick2
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T2)
            : timeFrame == TimeFrame.Tick3
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T3)
            : timeFrame == TimeFrame.Tick4
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T4)
            : timeFrame == TimeFrame.Tick5
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T5)
            : timeFrame == TimeFrame.Tick6
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T6)
            : timeFrame == TimeFrame.Tick7
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T7)
            : timeFrame == TimeFrame.Tick8
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T8)
            : timeFrame == TimeFrame.Tick9
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T9)
            : timeFrame == TimeFrame.Tick10
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T10)
            : timeFrame == TimeFrame.Tick15
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T15)
            : timeFrame == TimeFrame.Tick20
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T20)
            : timeFrame == TimeFrame.Tick25
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T25)
            : timeFrame == TimeFrame.Tick30
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T30)
            : timeFrame == TimeFrame.Tick40
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T40)
            : timeFrame == TimeFrame.Tick50
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T50)
            : timeFrame == TimeFrame.Tick60
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T60)
            : timeFrame == TimeFrame.Tick80
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T80)
            : timeFrame == TimeFrame.Tick90
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T90)
            : timeFrame == TimeFrame.Tick100
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T100)
            : timeFrame == TimeFrame.Tick150
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T150)
            : timeFrame == TimeFrame.Tick200
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T200)
            : timeFrame == TimeFrame.Tick250
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T250)
            : timeFrame == TimeFrame.Tick300
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T300)
            : timeFrame == TimeFrame.Tick500
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T500)
            : timeFrame == TimeFrame.Tick750
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T750)
            : timeFrame == TimeFrame.Tick1000
                ? ChartFramePeriod.FromTickBarVolume(TickBarVolume.T1000)
            : timeFrame == TimeFrame.Renko1
                ? ChartFramePeriod.FromRenkoHeightValue(1)
            : timeFrame == TimeFrame.Renko2
                ? ChartFramePeriod.FromRenkoHeightValue(2)
            : timeFrame == TimeFrame.Renko3
                ? ChartFramePeriod.FromRenkoHeightValue(3)
            : timeFrame == TimeFrame.Renko4
                ? ChartFramePeriod.FromRenkoHeightValue(4)
            : timeFrame == TimeFrame.Renko5
                ? ChartFramePeriod.FromRenkoHeightValue(5)
            : timeFrame == TimeFrame.Renko6
                ? ChartFramePeriod.FromRenkoHeightValue(6)
            : timeFrame == TimeFrame.Renko7
                ? ChartFramePeriod.FromRenkoHeightValue(7)
            : timeFrame == TimeFrame.Renko8
                ? ChartFramePeriod.FromRenkoHeightValue(8)
            : timeFrame == TimeFrame.Renko9
                ? ChartFramePeriod.FromRenkoHeightValue(9)
            : timeFrame == TimeFrame.Renko10
                ? ChartFramePeriod.FromRenkoHeightValue(10)
            : timeFrame == TimeFrame.Renko15
                ? ChartFramePeriod.FromRenkoHeightValue(15)
            : timeFrame == TimeFrame.Renko20
                ? ChartFramePeriod.FromRenkoHeightValue(20)
            : timeFrame == TimeFrame.Renko25
                ? ChartFramePeriod.FromRenkoHeightValue(25)
            : timeFrame == TimeFrame.Renko30
                ? ChartFramePeriod.FromRenkoHeightValue(30)
            : timeFrame == TimeFrame.Renko35
                ? ChartFramePeriod.FromRenkoHeightValue(35)
            : timeFrame == TimeFrame.Renko40
                ? ChartFramePeriod.FromRenkoHeightValue(40)
            : timeFrame == TimeFrame.Renko45
                ? ChartFramePeriod.FromRenkoHeightValue(45)
            : timeFrame == TimeFrame.Renko50
                ? ChartFramePeriod.FromRenkoHeightValue(50)
            : timeFrame == TimeFrame.Renko100
                ? ChartFramePeriod.FromRenkoHeightValue(100)
            : timeFrame == TimeFrame.Range1
                ? ChartFramePeriod.FromRangeHeightValue(1)
            : timeFrame == TimeFrame.Range2
                ? ChartFramePeriod.FromRangeHeightValue(2)
            : timeFrame == TimeFrame.Range3
                ? ChartFramePeriod.FromRangeHeightValue(3)
            : timeFrame == TimeFrame.Range4
                ? ChartFramePeriod.FromRangeHeightValue(4)
            : timeFrame == TimeFrame.Range5
                ? ChartFramePeriod.FromRangeHeightValue(5)
            : timeFrame == TimeFrame.Range8
                ? ChartFramePeriod.FromRangeHeightValue(8)
            : timeFrame == TimeFrame.Range10
                ? ChartFramePeriod.FromRangeHeightValue(10)
            : timeFrame == TimeFrame.Range20
                ? ChartFramePeriod.FromRangeHeightValue(20)
            : timeFrame == TimeFrame.Range30
                ? ChartFramePeriod.FromRangeHeightValue(30)
            : timeFrame == TimeFrame.Range50
                ? ChartFramePeriod.FromRangeHeightValue(50)
            : timeFrame == TimeFrame.Range80
                ? ChartFramePeriod.FromRangeHeightValue(80)
            : timeFrame == TimeFrame.Range100
                ? ChartFramePeriod.FromRangeHeightValue(100)
            : timeFrame == TimeFrame.Range150
                ? ChartFramePeriod.FromRangeHeightValue(150)
            : timeFrame == TimeFrame.Range200
                ? ChartFramePeriod.FromRangeHeightValue(200)
            : timeFrame == TimeFrame.Range300
                ? ChartFramePeriod.FromRangeHeightValue(300)
            : timeFrame == TimeFrame.Range500
                ? ChartFramePeriod.FromRangeHeightValue(500)
            : timeFrame == TimeFrame.Range800
                ? ChartFramePeriod.FromRangeHeightValue(800)
            : timeFrame == TimeFrame.Range1000
                ? ChartFramePeriod.FromRangeHeightValue(1000)
            : timeFrame == TimeFrame.Range2000
                ? ChartFramePeriod.FromRangeHeightValue(2000)
            : timeFrame == TimeFrame.Range5000
                ? ChartFramePeriod.FromRangeHeightValue(5000)
            : timeFrame == TimeFrame.Range7500
                ? ChartFramePeriod.FromRangeHeightValue(7500)
            : timeFrame == TimeFrame.Range10000
                ? ChartFramePeriod.FromRangeHeightValue(10000)
            : throw new ArgumentOutOfRangeException(nameof(timeFrame));
    }
}
