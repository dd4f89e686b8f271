/*
 * Builds Ichimoku clouds for an indicator instance id from the Senkou Span A and Senkou Span B
 * line view models.
 */
namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
	public interface IIchimokuCloudsViewModelFactory
	{
		IIchimokuCloudsViewModel Create(string id, 
			IIndicatorLineViewModel senkouSpanALine, 
			IIndicatorLineViewModel senkouSpanBLine);
	}
}
