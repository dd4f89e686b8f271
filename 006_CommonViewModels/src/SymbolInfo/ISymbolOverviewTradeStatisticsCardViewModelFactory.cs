/*
 * Creates the trade statistics overview card for one symbol.
 */
using Common.Domain.Symbols;
using JetBrains.Annotations;

namespace Common.ViewModels.SymbolInfo
{
	public interface ISymbolOverviewTradeStatisticsCardViewModelFactory
	{
		[NotNull]
		ISymbolOverviewTradeStatisticsCardViewModel Create([NotNull] ISymbol symbolModel);
	}
}
