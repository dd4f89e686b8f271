/*
 * Declares a factory that builds an IMaxEquityStopLossValueSource bound to a provider of a single
 * follower item.
 */
using Mobile.Domain.Repositories;

namespace Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public interface IMaxEquityStopLossValueSourceFactory
    {
        IMaxEquityStopLossValueSource Create(IRepositoryItemProvider<IFollower> followerProvider);        
    }
}
