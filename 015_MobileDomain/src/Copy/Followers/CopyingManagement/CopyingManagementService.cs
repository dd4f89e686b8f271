/*
 * Runs start, stop and restart copying against the server. Each method first waits until the
 * request service is ready, then sends the request. Only when the result reports success does it
 * raise the matching event on the shared event source, so listeners never hear of a change the
 * server refused. The server result is returned to the caller unchanged, whether it succeeded or
 * not.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Common.Domain.CId.Account;
using Mobile.Domain.Async;
using Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Mobile.Domain.Copy.StrategyProviders;
using Common.Domain.Extensions;

namespace Mobile.Domain.Copy.Followers.CopyingManagement
{
    [Export(InstanceKind.Single, typeof (ICopyingManagementService))]
    public class CopyingManagementService : ICopyingManagementService
    {
        private readonly ICopyingManagementEventSource _copyingManagementEventSource;
        private readonly ICopyingManagementRequestService _copyingManagementRequestService;

        public CopyingManagementService(ICopyingManagementRequestService copyingManagementRequestService,
            ICopyingManagementEventSource copyingManagementEventSource)
        {
            _copyingManagementRequestService = copyingManagementRequestService;
            _copyingManagementEventSource = copyingManagementEventSource;
        }

        public async Task<StartCopyingResult> StartCopyingAsync(IStrategyProvider strategyProvider, decimal deposit,
            ICIdTraderAccount cIdTraderAccount, IPublicCancellationToken cancellationToken)
        {
            // Waits for the request service's ready status before sending; the token can cancel
            // the wait.
            await ReadyStatusAsyncAwaiter.ReadyAsync(cancellationToken, _copyingManagementRequestService);

            var result = await _copyingManagementRequestService.SendStartCopyingAsync(strategyProvider, cIdTraderAccount, deposit, cancellationToken);

            if (result.Succeed)
            {
                // The id comes from the server result rather than from the input, since this
                // request creates the follower; the deposit is the amount the caller passed.
                _copyingManagementEventSource.RaiseCopyingStarted(result.StrategyFollowerId, deposit);
            }

            return result;
        }

        public async Task<bool> StopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            await _copyingManagementRequestService.ReadyAsync(cancellationToken);

            var result = await _copyingManagementRequestService.SendStopCopyingAsync(follower, cancellationToken);

            if (result)
            {
                // For stop and restart the follower already exists, so its own Id is raised.
                _copyingManagementEventSource.RaiseCopyingStopped(follower.Id);
            }

            return result;
        }

        public async Task<RestartCopyingResult> RestartCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            await _copyingManagementRequestService.ReadyAsync(cancellationToken);

            var result = await _copyingManagementRequestService.SendRestartCopyingAsync(follower, cancellationToken);

            if (result.Succeed)
            {
                _copyingManagementEventSource.RaiseCopyingRestarted(follower.Id);
            }

            return result;
        }
    }
}
