/*
 * Builds the title view model of one UI-thread indicator instance shown in a panel.
 */
using Mobile.AlgoModel.Indicators;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Title
{
	public interface IIndicatorTitleViewModelFactory
	{
		IIndicatorTitleViewModel Create(IPanelContext panelContext,
			IUIThreadIndicatorInstance uiThreadIndicatorInstance);
	}
}
