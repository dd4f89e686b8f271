/*
 * Moves money into and out of a follower's copy investment through the request service, whose
 * ready status this service reports as its own. Adding funds is sent as is. Removing funds first
 * checks whether the withdrawal would bring equity to or below the follower's equity stop loss. If
 * so, the stop loss is cleared before the withdrawal is sent.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;

namespace Mobile.Domain.Copy.Followers.FundsManagement
{
    [Export(InstanceKind.Single, typeof (IFollowerFundsManagementService))]
    public class FollowerFundsManagementService : ReadyStatusWrapper, IFollowerFundsManagementService
    {
        private readonly IFollowerEquityProvider _followerEquityProvider;
        private readonly IFollowerFundsManagementRequestService _followerFundsManagementRequestService;
        private readonly ISetEquityStopLossService _setEquityStopLossService;

        public FollowerFundsManagementService(IFollowerFundsManagementRequestService followerFundsManagementRequestService,
            ISetEquityStopLossService setEquityStopLossService, IFollowerEquityProvider followerEquityProvider)
            : base(followerFundsManagementRequestService)
        {
            _followerFundsManagementRequestService = followerFundsManagementRequestService;
            _setEquityStopLossService = setEquityStopLossService;
            _followerEquityProvider = followerEquityProvider;
        }

        public async Task<bool> CalculateEquityStopLossDeactivationRequiredAsync(IFollower follower, decimal amount,
            IPublicCancellationToken cancellationToken)
        {
            // A null or zero threshold means no stop loss is set, so there is nothing to clear.
            if ((follower.EquityStopLossThreshold ?? 0) == 0) return false;

            var followerEquity = await _followerEquityProvider.GetFollowerEquityAsync(follower, cancellationToken);

            // Unknown equity counts as no risk, and the stop loss is kept.
            if (!followerEquity.HasValue) return false;

            var equityAfterChange = followerEquity - amount;

            // With equity 1000, amount 300 and threshold 800, the result of 700 is at or below
            // 800, so the answer is true; equality also counts.
            return equityAfterChange <= follower.EquityStopLossThreshold;
        }

        public async Task<DepositInvestmentResult> AddFundsAsync(IFollower follower, decimal amount,
            IPublicCancellationToken cancellationToken)
        {
            return await _followerFundsManagementRequestService.SendAddFundsRequestAsync(follower, amount, cancellationToken);
        }

        public async Task<WithdrawInvestmentResult> RemoveFundsAsync(IFollower follower, decimal amount,
            IPublicCancellationToken cancellationToken)
        {
            if (await CalculateEquityStopLossDeactivationRequiredAsync(follower, amount, cancellationToken))
            {
                // Waits for the stop-loss service, then sets the threshold to null. An exception
                // thrown here means the withdrawal is never sent.
                await _setEquityStopLossService.ReadyAsync(cancellationToken);
                await _setEquityStopLossService.SetAsync(null, follower, cancellationToken);
            }

            return await _followerFundsManagementRequestService.SendRemoveFundsRequestAsync(follower, amount, cancellationToken);
        }
    }
}
