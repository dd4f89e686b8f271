/*
 * Builds the UI-thread drawing view model collection for a panel from its context and its size
 * provider.
 */
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
	public interface IUIThreadDrawingViewModelCollectionFactory
	{
		IUIThreadDrawingViewModelCollection Create(IPanelContext panelContext, ISizeProvider sizeProvider);
	}
}
