/*
 * Tells whether a strategy provider is followed from an account, and finds the follower for that
 * provider and account pair.
 */
using Common.Domain.CId.Account;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.Account
{
	public interface IStrategyFollowerDetectionService
	{
		bool IsStrategyIsFollowedFromAccount(IStrategyProvider strategyProvider, ICIdTraderAccount account);
		IFollower FindFollowerForStrategyProvider(IStrategyProvider provider, ICIdTraderAccount account);
	}
}
