/*
 * Builds the trade controls from a symbol context, a trade side and a method name.
 */
using Common.Domain;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Blotter.Items.Autochartist.Trade;

public interface IAutochartistTradeViewModelFactory
{
	IAutochartistTradeViewModel Create(ISymbolContext symbolContext, TradeSide tradeSide, string methodName);
}
