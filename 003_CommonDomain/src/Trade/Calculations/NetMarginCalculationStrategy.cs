/*
 * Combines the margins as their absolute difference; for example, sell 300 and buy 500 give 200 in
 * either order.
 */
using System;

namespace Common.Domain.Trade.Calculations
{
    public class NetMarginCalculationStrategy : IMarginPerSymbolCalculationStrategy
    {
        public decimal Calculate(decimal sellMargin, decimal buyMargin)
        {
            return Math.Abs(sellMargin - buyMargin);
        }
    }
}
