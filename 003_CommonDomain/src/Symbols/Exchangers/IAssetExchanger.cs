/*
 * Converts amounts between two assets and exposes the symbols it relies on. It raises one event
 * when the rate changes and a separate one when CanExchange changes.
 */
using Common.Domain.Application.Events;

namespace Common.Domain.Symbols.Exchangers
{
    public interface IAssetExchanger
    {
        IEvent<IExchangeRateChangedListener> ExchangeRateChangedEvent { get; }

        bool CanExchange { get; }
        IEvent<ICanExchangeChangedListener> CanExchangeChangedEvent { get; }

        System.Collections.Generic.IEnumerable<ISymbol> RelatedSymbols { get; }

        decimal Exchange(decimal value);
    }
}
