/*
 * Lists order kinds; the values are implicit, so inserting a member shifts all later ones.
 */
namespace Common.Domain.Trade
{
	public enum OrderType
	{
		Market,
	    MarketRange,
        Limit,
		Stop,
		StopLossTakeProfit,
		StopOut,
		StopLimit,
        MarketOnOpen,
		PartialFillMarket,
		LimitedRisk,
		TrailingStop
    }
}
