/*
 * Positions tab view bound to SymbolPositionsTabViewModel through PositionsTabViewBase.
 */
using Mobile.ViewModels.Apps.TradeApp.Positions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
	public class SymbolPositionsTabView : PositionsTabViewBase<SymbolPositionsTabViewModel> {}
}
