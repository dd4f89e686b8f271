/*
 * Gives total margin and margin per symbol and side, and signals changes.
 */
using System;

namespace Common.Domain.Trading.Positions
{
    public interface IMarginMonitor
    {
        event Action MarginChanged;
        decimal GetTotalMargin();
        decimal GetMargin(string symbolName, TradeSide tradeSide);
    }
}
