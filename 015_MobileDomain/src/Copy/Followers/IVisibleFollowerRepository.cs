/*
 * Lists visible followers with readiness status and answers, for each trader account, whether any
 * followers are visible and how many.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.Followers
{
	public interface IVisibleFollowerRepository : IReadyStatusProvider
	{
		IRepositoryItems<IFollower> Followers { get; }
		bool HasVisibleFollower(ICIdTraderAccount account);
		int GetVisibleFollowersCount(ICIdTraderAccount arg);
	}
}
