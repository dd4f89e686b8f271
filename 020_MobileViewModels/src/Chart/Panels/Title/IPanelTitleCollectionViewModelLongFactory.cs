/*
 * Builds a panel's title collection from its context and indicator repository. The leading flag
 * chooses whether a spot prices title is added.
 */
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Title
{
	public interface IPanelTitleCollectionViewModelLongFactory
	{
		IPanelTitleCollectionViewModel Create(bool addSpotPricesTitle,
			IPanelContext panelContext,
			IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository);
	}
}
