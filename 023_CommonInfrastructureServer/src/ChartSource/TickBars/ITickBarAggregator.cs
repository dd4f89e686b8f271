/*
 * Feeds chart quotes into tick bars and flushes the aggregate result.
 */
using Common.Domain.ChartSource;

namespace Common.Infrastructure.Server.ChartSource.TickBars;

public interface ITickBarAggregator
{
    void Apply(ChartQuote chartQuote);
    IAggregateResult Flush();
}
