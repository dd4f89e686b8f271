/*
 * Supplies the current per-symbol margin strategy; Updated signals that Strategy may have been
 * replaced.
 */
using System;
using Common.Domain.Trade.Calculations;

namespace Common.Domain.Trading.Positions
{
    public interface IMarginCalculationStrategyProvider
    {
        IMarginPerSymbolCalculationStrategy Strategy { get; }
        event Action Updated;
    }
}
