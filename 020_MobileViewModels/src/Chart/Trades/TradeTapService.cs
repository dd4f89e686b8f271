/*
 * Hit-tests a tap against a trade on the chart, checking its take-profit line, then its stop-loss
 * line, then the trade itself, and returns the first match. Each bounds rectangle is enlarged by
 * the same tolerance before testing, so a tap slightly outside a line still counts.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Trades
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(ITradeTapService))]
    public class TradeTapService : ITradeTapService
    {
        public TradeTap GetTradeTap(PixelCoordinates pixelCoordinates, IChartTradeViewModel chartTradeViewModel)
        {
            // Tolerance of 10 converted with ToPixels, added around every bounds rectangle below.
            var gestureSensitivity = 10d.ToPixels();

            // A protection in the NotExistedNotVisible state is skipped, so its bounds never catch
            // a tap.
            if(chartTradeViewModel.TakeProfit.State != ProtectionViewModelState.NotExistedNotVisible)
            {
                var takeProfitBounds = chartTradeViewModel.TakeProfit.Bounds.Inflate(gestureSensitivity);

                if (takeProfitBounds.Contains(pixelCoordinates.X, pixelCoordinates.Y))
                {
                    return TradeTap.TappedOnTakeProfitProtection;
                }
            }

            // Checked after take profit, so where the two enlarged areas overlap the tap goes to
            // take profit.
            if (chartTradeViewModel.StopLoss.State != ProtectionViewModelState.NotExistedNotVisible)
            {
                var stopLossBounds = chartTradeViewModel.StopLoss.Bounds.Inflate(gestureSensitivity);

                if (stopLossBounds.Contains(pixelCoordinates.X, pixelCoordinates.Y))
                {
                    return TradeTap.TappedOnStopLossProtection;
                }
            }

            var tradeBounds = chartTradeViewModel.Bounds.Inflate(gestureSensitivity);

            if (tradeBounds.Contains(pixelCoordinates.X, pixelCoordinates.Y))
            {
                return TradeTap.TappedOnTrade;
            }

            // Returned when the tap is outside all three enlarged areas.
            return TradeTap.Undefined;
        }
    }
}
