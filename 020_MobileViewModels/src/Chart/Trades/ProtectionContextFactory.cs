/*
 * Stateless single-instance factory that creates a new entry-price, trade-side or symbol context
 * on each call. The entry-price context subscribes to the protection's updates, so callers must
 * dispose it when done.
 */
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades
{
    [Export(InstanceKind.Single, "Chart", typeof(IProtectionContextFactory))]
    public class ProtectionContextFactory: IProtectionContextFactory
    {
        public IEntryPriceContextDisposable CreateEntryPriceContext(IProtection protection)
        {
            return new EntryPriceContextDisposable(protection);
        }

        public ITradeSideContext CreateTradeSideContext(IProtection protection)
        {
            return new TradeSideContext(protection);
        }

        public ISymbolContext CreateSymbolContext(ISymbol symbolModel)
        {
            return new SymbolContext(symbolModel);
        }
    }
}
