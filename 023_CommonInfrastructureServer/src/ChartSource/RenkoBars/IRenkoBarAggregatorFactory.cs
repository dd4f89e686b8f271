/*
 * Creates a renko aggregator for a symbol and renko period, with an initial quote that may be
 * null.
 */
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.ChartSource.RenkoBars;

public interface IRenkoBarAggregatorFactory
{
    IRenkoBarAggregator Create(ISymbol symbolModel, RenkoFramePeriod renkoFramePeriod, ChartQuote? initialQuote);
}
