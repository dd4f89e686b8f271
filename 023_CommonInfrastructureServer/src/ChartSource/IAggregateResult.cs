/*
 * Output of an aggregator flush: the bar data, plus a flag for whether it starts a new bar.
 */
using Common.Domain.ChartSource;

namespace Common.Infrastructure.Server.ChartSource;

public interface IAggregateResult
{
    bool IsNewBar { get; }
    TrendBarsSourceData Result { get; }
}
