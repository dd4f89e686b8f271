/*
 * Builds a panel's title collection from its context and indicator repository, without the spot
 * prices flag that the long factory takes.
 */
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Title
{
	public interface IPanelTitleCollectionViewModelShortFactory
	{
		IPanelTitleCollectionViewModel Create(IPanelContext panelContext,
			IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository);
	}
}
