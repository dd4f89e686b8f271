/*
 * Builds the contexts a protection view model needs: a disposable entry price context and a trade
 * side context from a protection, and a symbol context from a symbol model.
 */
using Common.Domain;
using Common.Domain.Symbols;
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IProtectionContextFactory
	{
		IEntryPriceContextDisposable CreateEntryPriceContext(IProtection entryPrice);
		ITradeSideContext CreateTradeSideContext(IProtection protection);
		ISymbolContext CreateSymbolContext(ISymbol symbolModel);
	}
}
