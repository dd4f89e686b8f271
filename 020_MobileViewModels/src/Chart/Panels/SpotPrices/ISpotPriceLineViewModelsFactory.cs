/*
 * Creates the wrapped price line view model for one spot price type on a given panel.
 */
using Common.Domain.Symbols;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Lines;

namespace Mobile.ViewModels.Chart.Panels.SpotPrices
{
	public interface ISpotPriceLineViewModelsFactory
	{
		ISpotPriceLineViewModelWrapper CreateSpotPriceLineViewModel(SpotPriceType spotPriceType, IPanelContext panelContext);
	}
}
