/*
 * Keeps aggregated positions as repository items and looks up an aggregate from one of its source
 * positions. The store can also be cleared or disposed.
 */
using System;
using Common.Domain;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Aggregation;

namespace Common.Infrastructure.Server.Repositories
{
    public interface IAggregatedPositionsStorage : IDisposable
    {
        IRepositoryItems<IAggregatedPosition> AggregatedPositions { get; }

        IAggregatedPosition GetAggregatedPositionBySourcePosition(IPosition position);

        /// <summary>
        /// Because the array is params, callers may pass any number of positions, including none.
        /// </summary>
        IAggregatedPosition GetOrCreateAggregatedPosition(TradeSide tradeSide,
            ISymbol symbolModel, params IPosition[] positions);

        void Clear();
    }
}
