/*
 * Picks the quote used as the slippage base: Ask for buy, and Bid for sell or any other side.
 */
namespace Common.ViewModels.Extensions
{
	using Common.Domain;
	using Common.Domain.Extensions;
	using Common.Domain.Symbols;

	public static class SymbolExtensions
	{
		public static decimal GetBaseSlippagePrice(this ISymbol symbol, TradeSide tradeSide)
		{
			return tradeSide != TradeSide.Buy ? symbol.Bid.GetDecimalValue() : symbol.Ask.GetDecimalValue();
		}
	}
}
