/*
 * Keeps the calculated values and profits of repository positions current. Positions already
 * present at construction, and those reported by PreviewPositionsAdded, are registered with the
 * shared storage and computed at once, without raising PositionsRecalculated. Later changes
 * reported by the storage go to the scheduler. Its batched Recalculate callback recomputes those
 * positions and raises PositionsRecalculated. Removed positions leave both the scheduler's pending
 * set and the storage. A position must be in the storage before it is recalculated, because the
 * storage throws for unknown positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Common.Domain.Repositories.Collections;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;

namespace Common.Infrastructure.Server.Repositories.Positions.Calculations
{
    [Export(InstanceKind.Single, typeof(IPositionRecalculationService))]
    public class PositionRecalculationService : IPositionRecalculationService
    {
        private readonly Lazy<IDepositAssetDigitsEagerValueSource> _depositAssetDigitsEagerValueSource;
        private readonly IPositionProfitsCalculationService _positionProfitsCalculationService;
        private readonly IPositionRepository _positionRepository;
        private readonly IPositionRecalculationScheduler _positionRecalculationScheduler;
        private readonly IRecalculatedPositionsStorage _recalculatedPositionsStorage;

        public PositionRecalculationService(IPositionRepository positionRepository, IPositionProfitsCalculationService positionProfitsCalculationService, IFactory<IPositionRecalculationScheduler> positionScheduledRecalculationServiceFactory, IFactory<IRecalculatedPositionsStorage> recalculatedPositionsStorageFactory, Lazy<IDepositAssetDigitsEagerValueSource> depositAssetDigitsEagerValueSource)
        {
            _positionRepository = positionRepository;
            _positionProfitsCalculationService = positionProfitsCalculationService;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
            // Takes the instances from the factories; since both are registered Single, they are
            // shared.
            _positionRecalculationScheduler = positionScheduledRecalculationServiceFactory.Create();
            _recalculatedPositionsStorage = recalculatedPositionsStorageFactory.Create();
            _positionRepository.PreviewPositionsAdded += OnPreviewPositionAdded;
            _positionRepository.Positions.ItemsRemoved += OnPositionsRemoved;
            _recalculatedPositionsStorage.RecalculationNeeded += OnPositionRecalculationNeeded;
            _positionRecalculationScheduler.Recalculate += OnRecalculatePositions;

            // Positions already in the repository would otherwise be missed, since the handlers
            // subscribed above only see changes made after subscription.
            if (_positionRepository.Positions.Count > 0)
            {
                AddPositions(_positionRepository.Positions);
            }
        }

        public event Action<IEnumerable<IPosition>> PositionsRecalculated;

        private void OnRecalculatePositions(IEnumerable<IPosition> positions)
        {
            RecalculateAndRaiseEvent(positions);
        }

        private void OnPositionRecalculationNeeded(IPosition position)
        {
            _positionRecalculationScheduler.Schedule(position);
        }

        private void OnPreviewPositionAdded(IReadOnlyCollection<IPosition> positions)
        {
            AddPositions(positions);
        }

        private void AddPositions(IReadOnlyCollection<IPosition> positions)
        {
            // Registration must come first: RecalculatePositions reads spot values from the
            // storage, which throws KeyNotFoundException for positions it does not hold.
            _recalculatedPositionsStorage.Add(positions);
            RecalculatePositions(positions);
        }

        private void OnPositionsRemoved(IEnumerable<IPosition> removedPositions)
        {
            // Materialized once because the sequence is walked twice, first for the scheduler and
            // then for the storage.
            var positionsToRemove = removedPositions.ToArray();
            foreach (var position in positionsToRemove)
            {
                // Taking the position out of the pending set keeps a later batch from
                // recalculating a position whose storage entries are about to be removed.
                _positionRecalculationScheduler.Remove(position);
            }
            _recalculatedPositionsStorage.Remove(positionsToRemove);
        }

        private void RecalculateAndRaiseEvent(IEnumerable<IPosition> positions)
        {
            // Copied so that the same array is both recalculated and handed to subscribers, even
            // if the incoming sequence is lazy.
            var positionsToRecalculate = positions.ToArray();
            RecalculatePositions(positionsToRecalculate);
            PositionsRecalculated.Raise(positionsToRecalculate);
        }

        private void RecalculatePositions(IEnumerable<IPosition> positions)
        {
            // The lazy source is first resolved here on the first recalculation, not at
            // construction; its Value, the deposit digits, is read again for each position in the
            // loop.
            var depositAssetDigitsEagerValueSource = _depositAssetDigitsEagerValueSource.Value;

            foreach (var position in positions)
            {
                var calculatedValues = _recalculatedPositionsStorage.GetSpotValuesForPosition(position);
                // Profits use the estimated close price from the spot values just read, so both
                // values written to the position come from the same calculated-values object.
                var profits = _positionProfitsCalculationService.CalculateProfits(position, depositAssetDigitsEagerValueSource.Value, calculatedValues.EstimatedClosePrice);
                position.UpdateCalculatedValues(calculatedValues, profits);
            }
        }

        /// <summary>
        /// Unsubscribes from all four event sources, then disposes the scheduler.
        /// </summary>
        public void Dispose()
        {
            _positionRepository.PreviewPositionsAdded -= OnPreviewPositionAdded;
            _positionRepository.Positions.ItemsRemoved -= OnPositionsRemoved;
            _recalculatedPositionsStorage.RecalculationNeeded -= OnPositionRecalculationNeeded;
            _positionRecalculationScheduler.Recalculate -= OnRecalculatePositions;
            _positionRecalculationScheduler.Dispose();
        }
    }
}
