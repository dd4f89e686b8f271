/*
 * Trade commands that pair a buy and a sell side for each order kind: market, limit, stop, stop
 * limit, market on open, and stop or limit.
 */
namespace Common.Domain.Legacy
{
    public enum TradeCommand
    {
        Buy,

        Sell,

        BuyLimit,

        SellLimit,

        BuyStop,

        SellStop,

        BuyStopLimit,

        SellStopLimit,

        BuyMarketOnOpen,

        SellMarketOnOpen,

        BuyStopOrLimit,

        SellStopOrLimit
    }
}
