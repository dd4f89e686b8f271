/*
 * One swap record at a point in time: charged swap, current swap and deposit currency.
 */
using System;

namespace Common.Domain.NewPositions
{
    public interface ISwapCalculationRecord
    {
        decimal ChargedSwap { get; }

        decimal CurrentSwap { get; }

        DateTime DateTime { get; }

        string DepositCurrency { get; }
    }
}
