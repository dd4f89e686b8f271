/*
 * Read-only view of a chart frame period: its type plus nullable time frame, tick volume, renko
 * height and range height.
 */
using Common.Domain.ChartFrames;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;

namespace Mobile.CrossDomain.ChartFrame
{
  public interface IChartFramePeriodValue
  {
    ChartFramePeriodType ChartFramePeriodType { get; }
    TimeFrame? TimeFrame { get; }
    TickBarVolume? TickBarVolume { get; }
    int? RenkoBarHeight { get; }
    int? RangeBarHeight { get; }
  }
}
