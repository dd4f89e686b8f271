/*
 * Which part of a chart trade a tap hit: undefined, the trade, its stop loss or its take profit.
 */
namespace Mobile.ViewModels.Chart.Trades
{
	public enum TradeTap
	{
		Undefined,
		TappedOnTrade,
		TappedOnStopLossProtection,
		TappedOnTakeProfitProtection
	}
}
