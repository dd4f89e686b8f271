/*
 * An expandable symbol overview card that lists its dynamic leverage tier rows.
 */
using System.Collections.Generic;
using Common.ViewModels.Symbols;

namespace Common.ViewModels.SymbolInfo
{
	public interface ISymbolOverviewLeverageCardViewModel : ISymbolOverviewCardViewModel, IExpandableViewModel
	{
		IEnumerable<ISymbolDynamicLeverageTierViewModel> Tiers { get; }
	}
}
