/*
 * Collects positions that need recalculation in a pending set and hands them on as one batch when
 * a deferred event fires. Schedule adds a position and asks the deferred event to fire. The
 * handler does nothing if the set is empty or the position repository is not ready. Otherwise it
 * snapshots and clears the set, then raises Recalculate. Changes in the repository's readiness ask
 * the event to fire again, so work held back while the repository is not ready is flushed later,
 * and closed positions leave the set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Trading.Positions;

namespace Common.Infrastructure.Server.Repositories.Positions.Calculations
{
    /// <summary>
    /// Single (created by the Single PositionRecalculationService), with one pending set.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IPositionRecalculationScheduler))]
    public class PositionRecalculationScheduler : IPositionRecalculationScheduler
    {
        /// <summary>
        /// A set, so a position scheduled several times before the event fires appears once in the
        /// next batch.
        /// </summary>
        private readonly HashSet<IPosition> _scheduledPositions = new HashSet<IPosition>();
        private readonly IDeferredEvent _deferredEvent;
        private readonly IPositionRepository _positionRepository;
        private readonly IsReadyChangedEventListener _isReadyChangedEventListener;

        public event Action<IEnumerable<IPosition>> Recalculate;

        public PositionRecalculationScheduler(IDeferredEventsFactory deferredEventsFactory, IPositionRecalculationAggregationTimeProvider positionRecalculationAggregationTimeProvider, IPositionRepository positionRepository)
        {
            _positionRepository = positionRepository;
            _isReadyChangedEventListener = new IsReadyChangedEventListener(OnPositionRepositoryIsReadyChanged);
            _positionRepository.IsReadyChangedEvent.AddListener(_isReadyChangedEventListener, true);
            _deferredEvent = deferredEventsFactory.Create(positionRecalculationAggregationTimeProvider.MinDelay, positionRecalculationAggregationTimeProvider.MaxScheduledTickCount);
            _positionRepository.PositionClosed += OnPositionClosed;
            _deferredEvent.Raised += OnDeferredEventRaised;
        }

        public void Schedule(IPosition position)
        {
            _scheduledPositions.Add(position);
            // Several Schedule calls made in quick succession can be served by one raise, so their
            // positions are delivered together.
            _deferredEvent.RaiseIfNeeded();
        }

        public void Remove(IPosition position)
        {
            _scheduledPositions.Remove(position);
        }

        private void OnPositionRepositoryIsReadyChanged(IReadyStatusProvider readyStatusProvider)
        {
            // Gives positions held back while the repository was not ready a chance to be
            // delivered once it becomes ready.
            _deferredEvent.RaiseIfNeeded();
        }

        private void OnPositionClosed(PositionClosedArgs args)
        {
            _scheduledPositions.Remove(args.Position);
        }

        private void OnDeferredEventRaised()
        {
            // On a not-ready repository the pending set is kept intact, not cleared, and waits for
            // a later raise.
            if (_scheduledPositions.Count == 0 || !_positionRepository.IsReady)
                return;

            // The set is copied and cleared before raising, so a Recalculate handler that calls
            // Schedule adds to a fresh set rather than to the batch being delivered.
            var positionsToRecalculate = _scheduledPositions.ToArray();
            _scheduledPositions.Clear();
            Recalculate.Raise(positionsToRecalculate);
        }

        /// <summary>
        /// Detaches every handler before disposing the deferred event, so no raise can reach this
        /// instance afterwards.
        /// </summary>
        public void Dispose()
        {
            _positionRepository.IsReadyChangedEvent.RemoveListener(_isReadyChangedEventListener);
            _positionRepository.PositionClosed -= OnPositionClosed;
            _deferredEvent.Raised -= OnDeferredEventRaised;
            _deferredEvent.Dispose();
        }
    }
}
