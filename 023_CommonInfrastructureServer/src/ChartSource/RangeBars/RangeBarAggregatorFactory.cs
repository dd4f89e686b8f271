/*
 * Registers one shared factory that builds a new range bar aggregator on each call from the
 * symbol, the range period and the optional initial live bar, and keeps no reference to the
 * aggregators it creates.
 */
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.ChartSource.RangeBars
{
    [Export(InstanceKind.Single, typeof(IRangeBarAggregatorFactory))]
    public class RangeBarAggregatorFactory : IRangeBarAggregatorFactory
    {
        public IRangeBarAggregator Create(ISymbol symbolModel, RangeFramePeriod rangeFramePeriod, TrendBar initialLiveRangeBar)
        {
            return new RangeBarAggregator(symbolModel, rangeFramePeriod, initialLiveRangeBar);
        }
    }
}
