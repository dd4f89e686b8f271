/*
 * Returns a trend bar with the optional bid and ask applied to it.
 */
using Common.Domain.TrendBars;

namespace Common.Infrastructure.Server.ChartSource;

public interface ITimeBarMutator
{
    TrendBar ApplyQuotes(TrendBar trendBar, decimal? bid, decimal? ask);
}
