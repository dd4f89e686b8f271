/*
 * Builds one cloud half from the top and low indicator line view models.
 */
namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
	public interface IIchimokuCloudsHalfViewModelFactory
	{
		IIchimokuCloudsHalfViewModel Create(IIndicatorLineViewModel topLine,
			IIndicatorLineViewModel lowLine);
	}
}
