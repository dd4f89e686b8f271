/*
 * Connects the position min-max value source to the position repository, with the base running on
 * the main thread kind. The constructor registers the instance for both position updates and
 * readiness changes. Either kind of event leads to Invalidate, and Dispose removes both listeners
 * before calling the base.
 */
using Common.Domain.Application.Events.Simple;
using Common.Domain.Application.Ready;
using Common.Domain.Trading.Positions;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Chart.Services
{
    public partial class MainThreadPositionMinMaxValueSource : ISimpleEventListener<PositionUpdatedArgs>, IIsReadyChangedListener
    {
        public MainThreadPositionMinMaxValueSource(long? positionId, bool scaleToFitPosition, IPositionRepository positionRepository)
            : base(ThreadKind.Main)
        {
            _positionId = positionId;
            _scaleToFitPosition = scaleToFitPosition;
            _positionRepository = positionRepository;

            _positionRepository.PositionUpdatedEvent.AddListener(this);
            _positionRepository.IsReadyChangedEvent.AddListener(this);
        }

        /// <summary>
        /// Only updates of the tracked position change the range.
        /// </summary>
        public void OnEvent(PositionUpdatedArgs value)
        {
            // Updates with a null Position, or for another Id, are ignored. For example, an update
            // for position 7 while tracking 5 leaves the range untouched.
            if (value.Position != null && value.Position.Id == _positionId)
            {
                Invalidate();
            }
        }

        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            // Every readiness change invalidates, whether the repository became ready or stopped
            // being ready.
            Invalidate();
        }

        public override void Dispose()
        {
            _positionRepository.PositionUpdatedEvent.RemoveListener(this);
            _positionRepository.IsReadyChangedEvent.RemoveListener(this);
            base.Dispose();
        }
    }
}
