/*
 * Creates crosshair panel view models. It holds the price-line, magnetic-service and value-source
 * factories as one instance in the Chart container and passes them to each new view model. Each
 * Create call returns a fresh view model bound to the given crosshair model and panel context. The
 * caller owns that view model and disposes it.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Chart.Crosshair;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Magnetic;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Panels.Lines.PriceLine;

namespace Mobile.ViewModels.Chart.Crosshair
{
	[Export(InstanceKind.Single, "Chart", typeof(ICrosshairPanelViewModelFactory))]
	public class CrosshairPanelViewModelFactory : ICrosshairPanelViewModelFactory
	{
		private readonly IFactory<IPanelContext, IMagneticChartPriceCalculationService> _magneticChartPriceCalculationServiceFactory;
		private readonly IUIThreadPriceLineViewModelFactory _priceLineViewModelFactory;
		private readonly ICrosshairValueSourceFactory _valueSourceFactory;

		public CrosshairPanelViewModelFactory(
			IUIThreadPriceLineViewModelFactory priceLineViewModelFactory,
			IFactory<IPanelContext, IMagneticChartPriceCalculationService> magneticChartPriceCalculationServiceFactory,
			ICrosshairValueSourceFactory valueSourceFactory)
		{
			_priceLineViewModelFactory = priceLineViewModelFactory;
			_magneticChartPriceCalculationServiceFactory = magneticChartPriceCalculationServiceFactory;
			_valueSourceFactory = valueSourceFactory;
		}

		public ICrosshairPanelViewModel Create(ICrosshairModel crosshairModel, IPanelContext panelContext) =>
			new CrosshairPanelViewModel(crosshairModel, panelContext, _priceLineViewModelFactory, _magneticChartPriceCalculationServiceFactory, _valueSourceFactory);
	}
}
