/*
 * Creates the leverage card for a symbol. The second overload also takes a boolean value storage
 * from the caller, passed as isExpandedStorage.
 */
using Common.Domain.Symbols;
using Common.ViewModels.ValueStorage;
using JetBrains.Annotations;

namespace Common.ViewModels.SymbolInfo
{
	public interface ISymbolOverviewLeverageCardViewModelFactory
	{
		[NotNull]
		ISymbolOverviewLeverageCardViewModel Create([NotNull] ISymbol symbolModel);
		[NotNull]
		ISymbolOverviewLeverageCardViewModel Create([NotNull] ISymbol symbolModel, [NotNull] IValueStorageBase<bool> isExpandedStorage);
	}
}
