/*
 * A chart source command that aggregates custom time bars and exposes the data it did not apply.
 */
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartSource;

namespace Common.Infrastructure.Server.ChartSource.CustomTimeBars;

public interface IAggregateCustomTimeBarsCommand : IChartSourceCommand
{
    TrendBarsSourceData NotAppliedData { get; }
}
