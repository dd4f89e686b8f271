/*
 * Feeds quotes into renko bars. Flush takes a withLive flag, and GetLiveQuote returns the current
 * quote.
 */
using Common.Domain.ChartSource;

namespace Common.Infrastructure.Server.ChartSource.RenkoBars;

public interface IRenkoBarAggregator
{
    void Apply(ChartQuote chartQuote);
    IAggregateResult Flush(bool withLive);

    public ChartQuote GetLiveQuote();
}
