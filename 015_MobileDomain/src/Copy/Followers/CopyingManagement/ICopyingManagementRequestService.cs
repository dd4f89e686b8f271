/*
 * Sends start, stop and restart copying requests and reports readiness. A start request is built
 * from a strategy provider, a trader account and a deposit, while stop and restart act on an
 * existing follower.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement
{
	public interface ICopyingManagementRequestService : IReadyStatusProvider
	{
		Task<StartCopyingResult> SendStartCopyingAsync(IStrategyProvider strategyProvider, ICIdTraderAccount cIdTraderAccount, decimal deposit,
			IPublicCancellationToken cancellationToken);

		/// <summary>
		/// Stop reports only a bool, while start and restart return their own result types.
		/// </summary>
		Task<bool> SendStopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken);
		Task<RestartCopyingResult> SendRestartCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken);
	}
}
