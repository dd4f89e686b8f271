/*
 * Creates the controller for a panel's drawings from the panel context, the UI-thread collection
 * of drawing view models and the grid area view with its size.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
	public interface IDrawingsCollectionControllerFactory
	{
		IDrawingsCollectionController Create(IPanelContext panelContext,
			UIThreadCollection<IChartDrawingViewModel> viewModels,
			IViewWithSize gridArea);
	}
}
