/*
 * Offers the same three copying operations as ICopyingManagementRequestService without extending
 * any readiness interface itself.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement
{
	public interface ICopyingManagementService
	{
		/// <summary>
		/// The parameter order here is deposit then account, the reverse of SendStartCopyingAsync,
		/// so a forwarding call has to swap those two arguments.
		/// </summary>
		Task<StartCopyingResult> StartCopyingAsync(
			IStrategyProvider strategyProvider, 
			decimal deposit, 
			ICIdTraderAccount cIdTraderAccount,
			IPublicCancellationToken cancellationToken);

		Task<bool> StopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken);
		Task<RestartCopyingResult> RestartCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken);
	}
}
