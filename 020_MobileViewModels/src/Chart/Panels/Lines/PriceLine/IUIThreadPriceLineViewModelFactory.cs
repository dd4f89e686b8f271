/*
 * Builds a UI-thread price line view model from a nullable price value source and a panel context.
 */
using Common.Domain.ValueSources;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Lines.PriceLine
{
	public interface IUIThreadPriceLineViewModelFactory
	{
		IUIThreadPriceLineViewModel Create(
			IValueSource<double?> priceValueSource,
			IPanelContext panelContext);
	}
}
