/*
 * Disposable aggregate of several source positions for one symbol and trade side. It exposes
 * combined size, fees, prices, profits and margin. Positions join through Add and leave through
 * DeferRemove or RemoveImmediately; events report additions, removals, updates, recalculation and
 * the aggregate becoming empty.
 */
using System;
using Common.Domain.Repositories.Collections;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Trend;
using Common.Domain.Trade;

namespace Common.Domain.Trading.Positions.Aggregation
{
    public interface IAggregatedPosition : IDisposable
    {
        ISymbol Symbol { get; }
        TradeSide TradeSide { get; }
        decimal Quantity { get; }
        decimal Volume { get; }

        Size Size { get; }
        decimal Swap { get; }
        Commissions Commissions { get; }
        /// <summary>
        /// EntryPrice, Pips, NetProfit, EstimatedClosePrice and LastUpdateDateTime are nullable, so
        /// consumers must handle a missing value.
        /// </summary>
        decimal? EntryPrice { get; }
        decimal? Pips { get; }

        ProfitSign GrossProfitSign { get; }
        ProfitSign NetProfitSign { get; }
        TrendDirection EstimatedClosePriceDirection { get; }
        DateTime OpenTime { get; }
        IRepositoryItems<IPosition> SourcePositions { get; }
        DateTime? LastUpdateDateTime { get; }

        decimal GrossProfit { get; }
        decimal? NetProfit { get; }
        decimal UsedMargin { get; }
        decimal? EstimatedClosePrice { get; }

        event Action Updated;
        event Action Recalculated;
        /// <summary>
        /// These events pass the aggregate itself along with the affected positions, so one handler
        /// can serve many aggregates.
        /// </summary>
        event Action<IAggregatedPosition, System.Collections.Generic.IEnumerable<IPosition>> SourcePositionsAdded;
        event Action<IAggregatedPosition, System.Collections.Generic.IEnumerable<IPosition>> SourcePositionsRemoved;
        event Action<IAggregatedPosition> BecameEmpty;

        void Add(IPosition[] positions);

        /// <summary>
        /// Removal comes in two forms: DeferRemove takes a batch and defers the removal, while
        /// RemoveImmediately removes one position at once.
        /// </summary>
        void DeferRemove(IPosition[] positions);

        void RemoveImmediately(IPosition position);

        bool Contains(IPosition position);
    }
}
