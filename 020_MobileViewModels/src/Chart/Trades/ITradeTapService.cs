/*
 * Classifies a tap at pixel coordinates on a chart trade into a TradeTap value.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface ITradeTapService
	{
		TradeTap GetTradeTap(PixelCoordinates pixelCoordinates, IChartTradeViewModel chartTradeViewModel);
	}
}
