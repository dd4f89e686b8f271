/*
 * Supplies gross profit, commissions and swap for net and realized profit calculations.
 */
namespace Common.Domain.Trade.Calculations
{
    public interface IItemForCalculationProfit
    {
        decimal GrossProfit { get; }
        Commissions Commissions { get; }
        decimal Swap { get; }
    }
}
