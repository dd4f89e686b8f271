/*
 * Command run against chart source data, with one Handle overload for trend bars and one for
 * ticks, plus a settable Offset.
 */
using Common.Domain.ChartSource;

namespace Common.Domain.Chart.ChartSource
{
    public interface IChartSourceCommand
    {
        int Offset { get; set; }

        void Handle(TrendBarsSourceData trendBarsSourceData);
        void Handle(TicksSourceData ticksSourceData);
    }
}
