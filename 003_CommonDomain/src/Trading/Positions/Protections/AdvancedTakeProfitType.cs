/*
 * Identifies one of four advanced take-profit levels.
 */
namespace Common.Domain.Trading.Positions.Protections
{
    public enum AdvancedTakeProfitType
    {
        TakeProfit1,
        TakeProfit2,
        TakeProfit3,
        TakeProfit4
    }
}
