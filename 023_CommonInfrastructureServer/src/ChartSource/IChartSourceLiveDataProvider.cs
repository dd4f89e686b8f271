/*
 * Raises events for live quotes, which carry a symbol name, and for live time bars. It also offers
 * a Cleanup per symbol.
 */
using System;
using Common.Domain.ChartSource;

namespace Common.Infrastructure.Server.ChartSource;

public interface IChartSourceLiveDataProvider
{
    event Action<string, ChartQuote> LiveQuoteReceived;
    event Action<LiveTimeBarReceivedEventArgs> LiveTimeBarReceived;

    void Cleanup(string symbolName);
}
