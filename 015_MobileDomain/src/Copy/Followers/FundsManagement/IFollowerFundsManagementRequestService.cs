/*
 * Sends add-funds and remove-funds requests for a follower and an amount, and each returns its own
 * result enum. Both methods are annotated as never returning null and as requiring a non-null
 * cancellation token.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;

namespace Mobile.Domain.Copy.Followers.FundsManagement
{
    public interface IFollowerFundsManagementRequestService : IReadyStatusProvider
	{
		[NotNull]
		Task<DepositInvestmentResult> SendAddFundsRequestAsync(IFollower follower, decimal amount,
			[NotNull] IPublicCancellationToken cancellationToken);

		[NotNull]
		Task<WithdrawInvestmentResult> SendRemoveFundsRequestAsync(IFollower follower, decimal amount,
			[NotNull] IPublicCancellationToken cancellationToken);
	}
}
