/*
 * Feeds chart quotes into range bars and flushes the aggregate result.
 */
using Common.Domain.ChartSource;

namespace Common.Infrastructure.Server.ChartSource.RangeBars;

public interface IRangeBarAggregator
{
    void Apply(ChartQuote chartQuote);
    IAggregateResult Flush();
}
