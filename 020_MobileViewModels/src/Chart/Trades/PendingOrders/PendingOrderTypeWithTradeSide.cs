/*
 * Six pending order kinds: stop, limit and stop limit, each on the buy or the sell side.
 */
namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
	public enum PendingOrderTypeWithTradeSide
	{
		BuyStop, BuyLimit, BuyStopLimit,
		SellStop, SellLimit, SellStopLimit
	}
}
