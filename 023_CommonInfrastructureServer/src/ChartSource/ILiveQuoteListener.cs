/*
 * Receives live quotes for the symbol named by SymbolName.
 */
using Common.Domain.ChartSource;

namespace Common.Infrastructure.Server.ChartSource;

public interface ILiveQuoteListener
{
    string SymbolName { get; }

    void HandleLiveQuote(ChartQuote chartQuote);
}
