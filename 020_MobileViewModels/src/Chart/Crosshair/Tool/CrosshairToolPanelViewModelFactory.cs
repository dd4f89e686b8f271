/*
 * Creates one crosshair tool view model per panel. Each one receives the single distance-measure
 * service this factory holds, so every tool view model it builds writes into the same service. The
 * caller supplies the panel context, crosshair panel factory and price formatter, and owns and
 * disposes the result.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
	[Export(InstanceKind.Single, "Chart", typeof(ICrosshairToolPanelViewModelFactory))]
	public class CrosshairToolPanelViewModelFactory : ICrosshairToolPanelViewModelFactory
	{
		private readonly ICrosshairDistanceMeasureService _crosshairDistanceMeasureService;

		public CrosshairToolPanelViewModelFactory(ICrosshairDistanceMeasureService crosshairDistanceMeasureService)
		{
			_crosshairDistanceMeasureService = crosshairDistanceMeasureService;
		}

		public ICrosshairToolPanelViewModel Create(IPanelContext panelContext, ICrosshairPanelViewModelFactory crosshairPanelViewModelFactory, IPriceDistanceFormatter priceDistanceFormatter) =>
			new CrosshairToolPanelViewModel(panelContext, crosshairPanelViewModelFactory, _crosshairDistanceMeasureService, priceDistanceFormatter);
	}
}
