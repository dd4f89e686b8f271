/*
 * Builds the drawing view model collection for one panel from its context and its size provider.
 */
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
	public interface IMainThreadDrawingViewModelCollectionFactory
	{
		IMainThreadDrawingViewModelCollection Create(IPanelContext panelContext, ISizeProvider sizeProvider);
	}
}
