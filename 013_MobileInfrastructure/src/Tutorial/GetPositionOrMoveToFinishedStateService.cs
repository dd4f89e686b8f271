/*
 * Returns the tutorial's position, or ends the tutorial as failed when there is none. It waits for
 * the position provider to be ready before reading, because the provider's Get throws
 * InvalidOperationException when called while not ready.
 */
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Trading.Positions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Single, typeof(IGetPositionOrMoveToFinishedStateService))]
    public class GetPositionOrMoveToFinishedStateService : IGetPositionOrMoveToFinishedStateService
    {
        private readonly IPositionForTutorialProvider _positionForTutorialProvider;
        private readonly ITutorialUnexpectedStateService _tutorialUnexpectedStateService;
        public GetPositionOrMoveToFinishedStateService(
            IPositionForTutorialProvider positionForTutorialProvider,
            ITutorialUnexpectedStateService tutorialUnexpectedStateService)
        {
            _positionForTutorialProvider = positionForTutorialProvider;
            _tutorialUnexpectedStateService = tutorialUnexpectedStateService;
        }

        public async Task<IPosition> GetPositionOrMoveToFinishedState(IPublicCancellationToken publicCancellationToken)
        {
            await _positionForTutorialProvider.ReadyAsync(publicCancellationToken);
            var position = _positionForTutorialProvider.Get();
            if (position != null)
            {
                return position;
            }

            // Callers get null after the tutorial has been moved to finished, so they must check
            // the result before using it.
            _tutorialUnexpectedStateService.MoveToFinishedAndFail("positionForTutorialValue has not value");
            return null;
        }
    }
}
