/*
 * Combines a symbol's sell and buy margins by adding them; for example, 300 and 500 give 800.
 */
namespace Common.Domain.Trade.Calculations
{
    public class SumMarginCalculationStrategy : IMarginPerSymbolCalculationStrategy
    {
        public decimal Calculate(decimal sellMargin, decimal buyMargin)
        {
            return sellMargin + buyMargin;
        }
    }
}
