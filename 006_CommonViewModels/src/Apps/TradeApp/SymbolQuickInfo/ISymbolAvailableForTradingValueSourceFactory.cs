/*
 * Contract that turns a symbol value source into a boolean value source saying whether the symbol
 * can be traded.
 */
using Common.Domain.Symbols;
using Common.Domain.ValueSources;

namespace Common.ViewModels.Apps.TradeApp.SymbolQuickInfo
{
    public interface ISymbolAvailableForTradingValueSourceFactory
    {
        IValueSourcePerDependency<bool> CreateValueSource(IValueSource<ISymbol> symbolModelValueSource);
    }
}
