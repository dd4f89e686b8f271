/*
 * Combines the sell and buy margins by taking the larger one; for example, 300 and 500 give 500.
 */
using System;

namespace Common.Domain.Trade.Calculations
{
    public class MaxMarginCalculationStrategy : IMarginPerSymbolCalculationStrategy
    {
        public decimal Calculate(decimal sellMargin, decimal buyMargin)
        {
            return Math.Max(sellMargin, buyMargin);
        }
    }
}
