/*
 * Mutable record of one swap calculation: the charged and current amounts, the time and the
 * deposit currency.
 */
using System;

namespace Common.Domain.NewPositions
{
    public class SwapCalculationRecord : ISwapCalculationRecord
    {
        public decimal ChargedSwap { get; set; }
        public decimal CurrentSwap { get; set; }
        public DateTime DateTime { get; set; }
        public string DepositCurrency { get; set; }
    }
}
