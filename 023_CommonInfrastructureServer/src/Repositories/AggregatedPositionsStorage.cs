/*
 * Keeps aggregated positions keyed by symbol in separate buy and sell dictionaries, a collection
 * that publishes them, and a reverse map from each source position to the aggregate that holds it.
 * GetOrCreateAggregatedPosition is the only place aggregates are created. It builds an aggregate
 * through the factory, hooks its source-added, source-removed and became-empty events, records its
 * starting positions, and then publishes it. The handlers keep the reverse map in step as
 * aggregates gain or lose positions. An aggregate that becomes empty is released: it is removed
 * from the collection and both dictionaries, unhooked and disposed.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Aggregation;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Repositories
{
    [Export(InstanceKind.Single, typeof(IAggregatedPositionsStorage))]
    public class AggregatedPositionsStorage : IAggregatedPositionsStorage
    {
        /// <summary>
        /// Holds at most one aggregate per symbol for the Buy side.
        /// </summary>
        readonly Dictionary<ISymbol, IAggregatedPosition> _aggregatedBuyPositionsBySymbol;
        readonly IAggregatedPositionFactory _aggregatedPositionFactory;
        readonly IRepositoryItemsCollection<IAggregatedPosition> _aggregatedPositions;

        /// <summary>
        /// Has one entry per source position, and the most recent aggregate to report a position
        /// overwrites the earlier entry.
        /// </summary>
        readonly Dictionary<IPosition, IAggregatedPosition> _aggregatedPositionsBySourcePosition;
        /// <summary>
        /// Holds at most one aggregate per symbol for every side other than Buy.
        /// </summary>
        readonly Dictionary<ISymbol, IAggregatedPosition> _aggregatedSellPositionsBySymbol;

        public AggregatedPositionsStorage(IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory,
                                          IAggregatedPositionFactory aggregatedPositionFactory)
        {
            _aggregatedPositionFactory = aggregatedPositionFactory;
            _aggregatedPositions = repositoryItemsCollectionFactory.Create<IAggregatedPosition>();
            _aggregatedBuyPositionsBySymbol = new Dictionary<ISymbol, IAggregatedPosition>();
            _aggregatedSellPositionsBySymbol = new Dictionary<ISymbol, IAggregatedPosition>();
            _aggregatedPositionsBySourcePosition = new Dictionary<IPosition, IAggregatedPosition>();
        }

        public IRepositoryItems<IAggregatedPosition> AggregatedPositions => _aggregatedPositions;

        /// <summary>
        /// Fails loudly instead of returning null, so callers can use the result without a null
        /// check.
        /// </summary>
        public IAggregatedPosition GetAggregatedPositionBySourcePosition(IPosition position)
        {
            if (!_aggregatedPositionsBySourcePosition.TryGetValue(position, out var aggregatedPosition))
            {
                throw new KeyNotFoundException(
                    $"Unable to find the position #{position.Id} ({position.Symbol?.Name}) in {GetType().Name}.{nameof(_aggregatedPositionsBySourcePosition)}");
            }

            return aggregatedPosition;
        }

        public IAggregatedPosition GetOrCreateAggregatedPosition(TradeSide tradeSide, ISymbol symbolModel,
                                                                 params IPosition[] positions)
        {
            // Buy selects the buy dictionary, and any other TradeSide value selects the sell
            // dictionary.
            var aggregatedPositionsDictionary = GetAggregatedPositionsDictionary(tradeSide);
            var aggregatedPosition = aggregatedPositionsDictionary.GetItemOrDefault(symbolModel);

            if (aggregatedPosition == null)
            {
                aggregatedPosition = _aggregatedPositionFactory.Create(symbolModel, tradeSide, positions);

                aggregatedPosition.SourcePositionsAdded += OnSourcePositionsAdded;
                aggregatedPosition.SourcePositionsRemoved += OnSourcePositionsRemoved;
                aggregatedPosition.BecameEmpty += OnAggregatedPositionBecameEmpty;
                // The starting positions go to the factory, so the handler is called directly to
                // record them in the reverse map.
                OnSourcePositionsAdded(aggregatedPosition, positions);

                // Registered in the side dictionary before being published, so later calls for
                // this symbol find it.
                aggregatedPositionsDictionary[symbolModel] = aggregatedPosition;
                _aggregatedPositions.Add(aggregatedPosition);
            }
            else if (positions != null && positions.Length > 0)
            {
                // Null or empty positions skip Add, which lets callers pass an empty array to only
                // fetch or create an aggregate.
                aggregatedPosition.Add(positions);
            }

            return aggregatedPosition;
        }

        public void Clear()
        {
            // The snapshot is required because ReleaseAggregatedPosition removes from
            // _aggregatedPositions while the loop runs.
            foreach (var aggregatedPosition in _aggregatedPositions.ToArray())
            {
                ReleaseAggregatedPosition(aggregatedPosition);
            }
            _aggregatedPositions.Clear();
            _aggregatedBuyPositionsBySymbol.Clear();
            _aggregatedSellPositionsBySymbol.Clear();
            _aggregatedPositionsBySourcePosition.Clear();
        }

        void OnAggregatedPositionBecameEmpty(IAggregatedPosition aggregatedPosition)
        {
            ReleaseAggregatedPosition(aggregatedPosition);
        }

        void ReleaseAggregatedPosition(IAggregatedPosition aggregatedPosition)
        {
            _aggregatedPositions.Remove(aggregatedPosition);

            // The aggregate's symbol key is not stored, so each dictionary is scanned by value.
            // The ToArray snapshot allows removal during the scan, and both sides are checked
            // regardless of the aggregate's side.
            foreach (var keyValuePair in _aggregatedSellPositionsBySymbol.ToArray())
            {
                if (keyValuePair.Value == aggregatedPosition)
                {
                    _aggregatedSellPositionsBySymbol.Remove(keyValuePair.Key);
                }
            }

            foreach (var keyValuePair in _aggregatedBuyPositionsBySymbol.ToArray())
            {
                if (keyValuePair.Value == aggregatedPosition)
                {
                    _aggregatedBuyPositionsBySymbol.Remove(keyValuePair.Key);
                }
            }

            // Unhooked before disposal so that the disposed aggregate no longer updates the
            // reverse map.
            aggregatedPosition.SourcePositionsAdded -= OnSourcePositionsAdded;
            aggregatedPosition.SourcePositionsRemoved -= OnSourcePositionsRemoved;
            aggregatedPosition.Dispose();
        }

        void OnSourcePositionsAdded(IAggregatedPosition aggregatedPosition, IEnumerable<IPosition> sourcePositions)
        {
            // The positions are copied before iterating, so the source sequence is read once.
            foreach (var position in sourcePositions.ToArray())
            {
                _aggregatedPositionsBySourcePosition[position] = aggregatedPosition;
            }
        }

        void OnSourcePositionsRemoved(IAggregatedPosition aggregatedPosition, IEnumerable<IPosition> sourcePositions)
        {
            foreach (var position in sourcePositions)
            {
                // A position is unmapped only if it still points to this aggregate. A position
                // already remapped elsewhere, for example after a side change, keeps its newer
                // entry.
                if (_aggregatedPositionsBySourcePosition.TryGetValue(position,
                    out var addedToAggregatedPositions) && addedToAggregatedPositions == aggregatedPosition)
                {
                    _aggregatedPositionsBySourcePosition.Remove(position);
                }
            }
        }

        Dictionary<ISymbol, IAggregatedPosition> GetAggregatedPositionsDictionary(TradeSide tradeSide)
        {
            return tradeSide != TradeSide.Buy ? _aggregatedSellPositionsBySymbol : _aggregatedBuyPositionsBySymbol;
        }

        /// <summary>
        /// Disposal has the same effect as Clear.
        /// </summary>
        public void Dispose()
        {
            Clear();
        }
    }
}
