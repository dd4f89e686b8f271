using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Filter;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Copy.Followers.Filter;

/// <summary>
/// The filter preference lives in IFollowersFilterStorage. This class only applies it and relays
/// its Changed event.
/// </summary>
[Export(InstanceKind.Single, "Copy", typeof(IFollowersFilter))]
public class FollowersFilter : IFollowersFilter
{
    private readonly IFollowersFilterStorage _followersFilterStorage;

    public FollowersFilter(IFollowersFilterStorage followersFilterStorage)
    {
        _followersFilterStorage = followersFilterStorage;
        // Unsubscribed in Dispose. Otherwise the storage would keep this instance alive.
        _followersFilterStorage.Changed += RaiseChanged;
    }

    public bool MatchesTheFilter(IFollower follower)
    {
        switch(follower.FollowerStatus)
        {
            // Both guarded cases share the return below. A Completed or Deleted follower whose
            // flag is off falls through to false.
            case FollowerStatus.Completed when _followersFilterStorage.FilterTypes.HasFlag(FollowersFilterType.Completed):
            case FollowerStatus.Deleted when _followersFilterStorage.FilterTypes.HasFlag(FollowersFilterType.Offline):
                return true;
            // Running and paused followers are sorted by their strategy provider's state. Any
            // provider status other than Unknown, Active or Deleted never matches.
            case FollowerStatus.Active or FollowerStatus.Paused:
            {
                if(follower.StrategyProvider.Status.In(StrategyProviderStatus.Unknown, StrategyProviderStatus.Active) &&
                   _followersFilterStorage.FilterTypes.HasFlag(FollowersFilterType.Working))
                    return true;

                if(follower.StrategyProvider.Status == StrategyProviderStatus.Deleted &&
                   _followersFilterStorage.FilterTypes.HasFlag(FollowersFilterType.Offline))
                    return true;

                return false;
            }
            // Pending followers count as Working.
            case FollowerStatus.Pending when _followersFilterStorage.FilterTypes.HasFlag(FollowersFilterType.Working):
                return true;
        }
        return false;
    }

    public event Action? Changed;
    
    private void RaiseChanged()
    {
        Changed.Raise();
    }

    public void Dispose()
    {
        _followersFilterStorage.Changed -= RaiseChanged;
    }
}
