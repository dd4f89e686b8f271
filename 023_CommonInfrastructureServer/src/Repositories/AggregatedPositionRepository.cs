/*
 * Maintains aggregated positions that group the position repository's source positions by trade
 * side and symbol, and keeps them in an aggregated-positions storage. The constructor subscribes
 * to the position collection's item events and to position updates, and then seeds the storage
 * with the positions already present. Added positions are grouped by side and then by symbol, and
 * handed to the storage in one call per group. Removed positions are passed to DeferRemove on
 * their group's aggregate. An update that changes a position's side moves the position from its
 * old aggregate to the aggregate for the new side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events.Simple;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Aggregation;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using IReadyStatusProvider = Common.Domain.Application.Ready.IReadyStatusProvider;

namespace Common.Infrastructure.Server.Repositories
{
    [Export(InstanceKind.Single, typeof(IAggregatedPositionRepository), typeof(IRepositoryItemsEventsListener<IPosition>))]
    public class AggregatedPositionRepository : ReadyStatusWrapper, IAggregatedPositionRepository, IRepositoryItemsEventsListener<IPosition>
    {
        readonly IAggregatedPositionsStorage _aggregatedPositionsStorage;
        readonly IPositionRepository _positionRepository;
        readonly SimpleEventListener<PositionUpdatedArgs> _positionUpdateEventListener;
        static readonly ILogger _logger = LoggerFactory.GetClassLogger("AggregatedPositionRepository");

        /// <summary>
        /// The position repository is also passed to the ReadyStatusWrapper base.
        /// </summary>
        public AggregatedPositionRepository(IPositionRepository positionRepository, IAggregatedPositionsStorage aggregatedPositionsStorage) : base(positionRepository)
        {
            _positionRepository = positionRepository;
            _aggregatedPositionsStorage = aggregatedPositionsStorage;

            // The storage's collection notifications are forwarded through
            // OnAggregatedPositionsItemsAdded and OnAggregatedPositionsItemsRemoved as this
            // class's parameterless events.
            _aggregatedPositionsStorage.AggregatedPositions.ItemsAdded += OnAggregatedPositionsItemsAdded;
            _aggregatedPositionsStorage.AggregatedPositions.ItemsRemoved += OnAggregatedPositionsItemsRemoved;

            // Registers this instance as the collection's items listener, so OnItemsAdded,
            // OnItemsRemoved and OnCollectionCleared are driven by the position collection from
            // here on.
            _positionRepository.Positions.ItemsEvents.AddListener(this, verifyListenerIsUnique: true);
            _positionUpdateEventListener = new SimpleEventListener<PositionUpdatedArgs>(OnPositionUpdated);
            _positionRepository.PositionUpdatedEvent.AddListener(_positionUpdateEventListener, true);

            // Positions that existed before the subscription get no add notification, so they are
            // aggregated here.
            OnItemsAdded(_positionRepository.Positions);
        }

        public IRepositoryItems<IAggregatedPosition> Positions => _aggregatedPositionsStorage.AggregatedPositions;

        /// <summary>
        /// Carries no arguments, so subscribers must read Positions to see what changed.
        /// </summary>
        public event Action ItemsRemoved;

        public event Action ItemsAdded;

        /// <summary>
        /// Clearing the storage releases and disposes every aggregate and empties its lookups.
        /// </summary>
        public void OnCollectionCleared()
        {
            _logger.Info("OnCollectionCleared");
            _aggregatedPositionsStorage.Clear();
        }

        public void OnItemsAdded(IReadOnlyCollection<IPosition> items)
        {
            // Materialised once because the items are enumerated twice, for grouping and for the
            // log line.
            var addedItems = items.ToArray();
            
            // For example, buy EURUSD p1 and p2 plus sell EURUSD p3 give two storage calls: (Buy,
            // EURUSD, [p1, p2]) and (Sell, EURUSD, [p3]).
            foreach (var sameDirectionsPositionGroup in addedItems.GroupBy(position => position.TradeSide))
            {
                foreach (var sameSymbolPositionGroup in sameDirectionsPositionGroup.GroupBy(position => position.Symbol))
                {
                    // An existing aggregate for this side and symbol receives the positions, and a
                    // missing one is created from them.
                    _aggregatedPositionsStorage.GetOrCreateAggregatedPosition(sameDirectionsPositionGroup.Key,
                        sameSymbolPositionGroup.Key, sameSymbolPositionGroup.ToArray());
                }
            }
            
            var addedItemsIds = string.Join(",", addedItems.Select(position => position.Id.ToString()));
            _logger.Info($"Items added [{addedItemsIds}]");
        }

        public void OnItemsRemoved(IReadOnlyCollection<IPosition> items)
        {
            var removedItems = items.ToArray();

            foreach (var sameDirectionsPositionGroup in removedItems.GroupBy(position => position.TradeSide))
            {
                foreach (var sameSymbolPositionGroup in sameDirectionsPositionGroup.GroupBy(position => position.Symbol))
                {
                    // The empty array makes the storage only look up the aggregate, or create an
                    // empty one if none exists, without adding anything before DeferRemove.
                    _aggregatedPositionsStorage.GetOrCreateAggregatedPosition(sameDirectionsPositionGroup.Key,
                        sameSymbolPositionGroup.Key, positions: new IPosition[0])
                        .DeferRemove(sameSymbolPositionGroup.ToArray());
                }
            }
            
            var removedItemsIds = string.Join(",", removedItems.Select(position => position.Id.ToString()));
            _logger.Info($"Items removed [{removedItemsIds}]");
        }

        void OnAggregatedPositionsItemsRemoved(IReadOnlyCollection<IAggregatedPosition> removedItems)
        {
            ItemsRemoved.Raise();
        }

        void OnAggregatedPositionsItemsAdded(IReadOnlyCollection<IAggregatedPosition> newItems)
        {
            ItemsAdded.Raise();
        }

        void OnPositionUpdated(PositionUpdatedArgs args)
        {
            var position = args.Position;
            // Throws KeyNotFoundException if the position was never aggregated.
            var prevAggPosition = _aggregatedPositionsStorage.GetAggregatedPositionBySourcePosition(position);
            // Only a change of trade side moves the position, so other updates leave the
            // aggregates as they are.
            if (prevAggPosition.TradeSide == position.TradeSide)
            {
                return;
            }
            // The position leaves its old aggregate at once, before it is added under the new side
            // and symbol.
            prevAggPosition.RemoveImmediately(position);
            _aggregatedPositionsStorage.GetOrCreateAggregatedPosition(position.TradeSide, position.Symbol, position);
            _logger.Info($"Item recreated [{position.Id}]");
        }

        /// <summary>
        /// Disposing the storage releases every aggregate it holds, after which both position
        /// subscriptions are removed.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            _aggregatedPositionsStorage.AggregatedPositions.ItemsAdded -= OnAggregatedPositionsItemsAdded;
            _aggregatedPositionsStorage.AggregatedPositions.ItemsRemoved -= OnAggregatedPositionsItemsRemoved;

            _aggregatedPositionsStorage.Dispose();

            _positionRepository.PositionUpdatedEvent.RemoveListener(_positionUpdateEventListener);
            _positionRepository.Positions.ItemsEvents.RemoveListener(this);
        }
    }
}
