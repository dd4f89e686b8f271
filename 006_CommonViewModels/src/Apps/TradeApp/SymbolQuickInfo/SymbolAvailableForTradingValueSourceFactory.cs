/*
 * Single registered factory that wraps a caller's symbol value source in a new
 * SymbolAvailableForTradingValueSource and gives each one the shared trading sessions calculator.
 */
using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.ViewModels.Apps.TradeApp.SymbolQuickInfo
{
    [Export(InstanceKind.Single, typeof(ISymbolAvailableForTradingValueSourceFactory))]
    public class SymbolAvailableForTradingValueSourceFactory : ISymbolAvailableForTradingValueSourceFactory
    {
        private readonly IObsoleteTradingSessionsCalculator _obsoleteTradingSessionsCalculator;

        public SymbolAvailableForTradingValueSourceFactory(IObsoleteTradingSessionsCalculator obsoleteTradingSessionsCalculator)
        {
            _obsoleteTradingSessionsCalculator = obsoleteTradingSessionsCalculator;
        }

        public IValueSourcePerDependency<bool> CreateValueSource(IValueSource<ISymbol> symbolModelValueSource)
        {
            // The result keeps a handler attached to the passed source until it is disposed, so
            // the caller must dispose it.
            return new SymbolAvailableForTradingValueSource(symbolModelValueSource, _obsoleteTradingSessionsCalculator);
        }
    }
}
