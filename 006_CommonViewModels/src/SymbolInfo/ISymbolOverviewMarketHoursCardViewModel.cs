/*
 * An expandable symbol overview card that shows trade session intervals and has a visibility flag.
 */
using Common.ViewModels.Symbols;

namespace Common.ViewModels.SymbolInfo
{
	public interface ISymbolOverviewMarketHoursCardViewModel : ISymbolOverviewCardViewModel, IExpandableViewModel
	{
		bool IsVisible { get; }

		ISymbolTradingIntervalViewModel[] TradeSessions { get; }
	}
}
