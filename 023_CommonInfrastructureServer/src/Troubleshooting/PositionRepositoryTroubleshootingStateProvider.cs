/*
 * Tracks troubleshooting data for each position in the position repository. It registers every
 * existing position on construction and then follows the repository's add and remove events. It
 * subscribes to each position's Recalculated event to record net and gross profit and the local
 * time of the last recalculation. Recalculation-needed notices from the recalculated positions
 * storage record their own time. GetState fills in each position's defer exchanger state and
 * returns the tracked entries with the repository's ready flag.
 */
using Common.Domain.Application;
using Common.Domain.Repositories.Collections;
using Common.Domain.Time;
using Common.Domain.Trading.Positions;
using Common.Infrastructure.Server.Repositories.Positions.Calculations;
using System.Collections.Generic;
using System.Linq;

namespace Common.Infrastructure.Server.Troubleshooting
{
    public class PositionRepositoryTroubleshootingStateProvider : IPositionRepositoryTroubleshootingStateProvider
    {
        private readonly ILocalTimeService _localTimeService;
        private readonly IPositionRepository _positionRepository;
        private readonly IRecalculatedPositionsStorage _recalculatedPositionsStorage;
        /// <summary>
        /// Tracked state per position id. Entries are added and removed together with the
        /// position's Recalculated subscription.
        /// </summary>
        private readonly Dictionary<long, PositionState> _positionStates = new Dictionary<long, PositionState>();

        public PositionRepositoryTroubleshootingStateProvider(
            IPositionRepository positionRepository,
            ILocalTimeService localTimeService,
            IRecalculatedPositionsStorage recalculatedPositionsStorage)
        {
            _positionRepository = positionRepository;
            _localTimeService = localTimeService;
            _recalculatedPositionsStorage = recalculatedPositionsStorage;

            _positionRepository.Positions.ItemsAdded += OnPositionsAdded;
            _positionRepository.Positions.ItemsRemoved += OnPositionsRemoved;
            _recalculatedPositionsStorage.RecalculationNeeded += OnRecalculationNeeded;

            RegisterAllPositions();
        }

        public IServiceState GetState()
        {
            // Defer exchanger state is read when a state is requested, not tracked by events. A
            // position no longer in the repository gives null.
            foreach (var state in _positionStates.Values)
            {
                var position = _positionRepository.GetPositionById(state.Id);

                state.DeferExchangerState = position?.DeferExchanger.GetTroubleshootingState();
            }

            // ToArray copies references, so the returned report shares the PositionState objects
            // that later recalculations keep updating.
            return new PositionRepositoryTroubleshootingState(_positionStates.Values.ToArray(), _positionRepository.IsReady);
        }

        private void OnPositionsRemoved(IEnumerable<IPosition> removedItems)
        {
            UnregisterPositions(removedItems);
        }

        private void UnregisterPositions(IEnumerable<IPosition> positions)
        {
            foreach (var position in positions)
            {
                _positionStates.Remove(position.Id);

                position.Recalculated -= OnPositionRecalculated;
            }
        }

        private void OnPositionsAdded(IEnumerable<IPosition> newItems)
        {
            RegisterPositions(newItems);
        }

        private void RegisterAllPositions()
        {
            RegisterPositions(_positionRepository.Positions);
        }

        private void RegisterPositions(IEnumerable<IPosition> positions)
        {
            foreach (var position in positions)
            {
                var state = new PositionState
                {
                    Id = position.Id,
                    SymbolName = position.SymbolName
                };

                position.Recalculated += OnPositionRecalculated;

                // Requires that the id is not already tracked, because Dictionary.Add throws on a
                // duplicate key.
                _positionStates.Add(position.Id, state);
            }
        }

        private void OnPositionRecalculated(IPosition position)
        {
            // Recalculations of positions that are not tracked are ignored; otherwise the profits
            // and the current local time are copied in.
            if (!_positionStates.TryGetValue(position.Id, out var positionState)) return;

            positionState.NetProfit = position.Profits.NetProfit;
            positionState.GrossProfit = position.Profits.GrossProfit;
            positionState.LastRecalculatedTime = _localTimeService.LocalNow;
        }

        private void UnregisterPositions(IRepositoryItems<IPosition> positions)
        {
            foreach (var position in positions)
            {
                _positionStates.Remove(position.Id);

                position.Recalculated -= OnPositionRecalculated;
            }
        }

        private void OnRecalculationNeeded(IPosition position)
        {
            // Only tracked positions get a recalculation-needed time.
            if (!_positionStates.TryGetValue(position.Id, out var positionState)) return;

            positionState.LastRecalculationNeededTime = _localTimeService.LocalNow;
        }

        public void Dispose()
        {
            // Unsubscribes every position still in the repository, then detaches the collection
            // and storage events.
            UnregisterPositions(_positionRepository.Positions);

            _positionRepository.Positions.ItemsAdded -= OnPositionsAdded;
            _positionRepository.Positions.ItemsRemoved -= OnPositionsRemoved;
            _recalculatedPositionsStorage.RecalculationNeeded -= OnRecalculationNeeded;
        }
    }
}
