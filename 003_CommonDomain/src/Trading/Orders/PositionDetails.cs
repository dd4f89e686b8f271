/*
 * Gathers everything known about one position into a single read-only object. It holds the
 * position itself, its symbol, its deals and orders, its stop loss and take profit changes, and
 * its swap calculation records.
 */
using System.Collections.Generic;
using Common.Domain.Deals;
using Common.Domain.NewPositions;
using Common.Domain.Symbols;
using Common.Domain.Trading.Positions;

namespace Common.Domain.Trading.Orders
{
    public class PositionDetails : IPositionDetails
    {
        /// <summary>
        /// The sequences are stored exactly as passed, without being enumerated. A lazy sequence
        /// therefore runs again on each read, and a null argument stays null.
        /// </summary>
        public PositionDetails(IEnumerable<IDeal> deals, IEnumerable<IOrder> orders, IPosition position,
            IEnumerable<IStopLossTakeProfitChangeRecord> stopLossTakeProfitChangeRecords,
            IEnumerable<ISwapCalculationRecord> swapCalculationRecords, ISymbol symbol)
        {
            Deals = deals;
            Orders = orders;
            Position = position;
            StopLossTakeProfitChangeRecords = stopLossTakeProfitChangeRecords;
            SwapCalculationRecords = swapCalculationRecords;
            Symbol = symbol;
        }

        public IEnumerable<IDeal> Deals { get; }

        public IEnumerable<IOrder> Orders { get; }

        public IPosition Position { get; }

        public IEnumerable<IStopLossTakeProfitChangeRecord> StopLossTakeProfitChangeRecords { get; }

        public IEnumerable<ISwapCalculationRecord> SwapCalculationRecords { get; }

        public ISymbol Symbol { get; }
    }
}
