/*
 * One stop loss and take profit change at a point in time; both quotes and the order id are
 * nullable.
 */
using System;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.NewPositions
{
    public interface IStopLossTakeProfitChangeRecord
    {
        DateTime DateTime { get; }

        Quote? NewStopLoss { get; }

        Quote? NewTakeProfit { get; }

        long? OrderId { get; }
    }
}
