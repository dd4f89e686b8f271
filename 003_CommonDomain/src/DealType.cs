namespace Common.Domain
{
/// <summary>
/// Whether an order fills at market or at a limit price; for a deal, what made it: a buy, a sell,
/// or a stop loss or take profit level.
/// </summary>
public enum DealType

{
    Market,
    Limit,
    Buy,
    Sell,
    DealIsStopLoss,
    DealIsTakeProfit
}
}
