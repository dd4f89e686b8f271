/*
 * Declares a factory that builds an IAvailableToRemoveValueSource bound to a provider of one
 * follower item.
 */
using Mobile.Domain.Repositories;

namespace Mobile.Domain.Copy.Followers.FundsManagement.RemoveFunds
{
    public interface IAvailableToRemoveValueSourceFactory
    {
        IAvailableToRemoveValueSource Create(IRepositoryItemProvider<IFollower> followerProvider);        
    }
}
