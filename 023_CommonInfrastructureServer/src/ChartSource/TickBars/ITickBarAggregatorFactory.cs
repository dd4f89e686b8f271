/*
 * Creates a tick bar aggregator for a tick period; the initial live tick bar may be null.
 */
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.ChartSource.TickBars;

public interface ITickBarAggregatorFactory
{
    ITickBarAggregator Create(TickFramePeriod tickFramePeriod, [CanBeNull] TrendBar initialLiveTickBar);
}
