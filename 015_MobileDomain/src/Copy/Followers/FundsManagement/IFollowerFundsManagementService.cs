/*
 * Adds and removes funds for a follower and reports readiness.
 * CalculateEquityStopLossDeactivationRequiredAsync answers, for a proposed amount, whether the
 * equity stop loss would need deactivating, so callers can check before moving funds.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Copy.Followers.FundsManagement
{
	public interface IFollowerFundsManagementService : IReadyStatusProvider
	{
		Task<bool> CalculateEquityStopLossDeactivationRequiredAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);
		Task<DepositInvestmentResult> AddFundsAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);
		Task<WithdrawInvestmentResult> RemoveFundsAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);
	}
}
