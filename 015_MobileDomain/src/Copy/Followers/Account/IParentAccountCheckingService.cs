/*
 * Checks whether a trader account is a follower's parent, or whether it matches the given parent
 * account parameters.
 */
using Common.Domain.CId.Account;

namespace Mobile.Domain.Copy.Followers.Account
{
	public interface IParentAccountCheckingService
	{
		bool CheckIfAccountIsParentForFollower(ICIdTraderAccount parent, IFollower follower);
		bool CheckIfAccountIsMatchingParentParameters(ICIdTraderAccount parent, ParentAccountParameters parameters);
	}
}
