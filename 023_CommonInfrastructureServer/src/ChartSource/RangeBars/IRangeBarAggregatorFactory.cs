/*
 * Creates a range bar aggregator for a symbol and range period, seeded with an initial live range
 * bar.
 */
using Common.Domain.ChartFrames;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;

namespace Common.Infrastructure.Server.ChartSource.RangeBars;

public interface IRangeBarAggregatorFactory
{
    IRangeBarAggregator Create(ISymbol symbolModel, RangeFramePeriod rangeFramePeriod, TrendBar initialLiveRangeBar);
}
