/*
 * Creates the chart trade collection controller for one panel from the UI-thread trade collection
 * view model and a grid area view with a size.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IChartTradeCollectionControllerFactory
	{
		IChartTradeCollectionController Create(
			IPanelContext panelContext,
			IUIThreadTradeCollectionViewModel mainThreadTradeCollectionViewModel,
			IViewWithSize gridArea);
	}
}
