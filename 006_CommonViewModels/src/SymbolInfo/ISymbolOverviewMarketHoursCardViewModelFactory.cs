/*
 * Creates the market hours card for a symbol, either with a boolean isExpandedStorage from the
 * caller or without one.
 */
using Common.Domain.Symbols;
using Common.ViewModels.ValueStorage;
using JetBrains.Annotations;

namespace Common.ViewModels.SymbolInfo
{
	public interface ISymbolOverviewMarketHoursCardViewModelFactory
	{
		[NotNull]
		ISymbolOverviewMarketHoursCardViewModel Create([NotNull] ISymbol symbolModel, [NotNull] IValueStorageBase<bool> isExpandedStorage);
		[NotNull]
		ISymbolOverviewMarketHoursCardViewModel Create([NotNull] ISymbol symbolModel);
	}
}
