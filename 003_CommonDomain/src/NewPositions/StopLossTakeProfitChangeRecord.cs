/*
 * Mutable record of a stop-loss/take-profit change at a time. Both quotes and OrderId are
 * nullable, so any subset can be set.
 */
using System;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.NewPositions
{
    public class StopLossTakeProfitChangeRecord : IStopLossTakeProfitChangeRecord
    {
        public DateTime DateTime { get; set; }
        public Quote? NewStopLoss { get; set; }
        public Quote? NewTakeProfit { get; set; }
        public long? OrderId { get; set; }
    }
}
