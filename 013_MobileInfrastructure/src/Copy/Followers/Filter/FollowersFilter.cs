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
            // Both guarded cases share the return below. A Stopped or Deleted follower whose
            // flag is off falls through to false.
            case FollowerStatus.Stopped when _followersFilterStorage.FilterTypes.HasFlag(FollowersFilterType.StoppedByMe):
            case FollowerStatus.Deleted when _followersFilterStorage.FilterTypes.HasFlag(FollowersFilterType.RemovedByProvider):
                return true;
            // Running and paused followers are sorted by their strategy provider's state. Any
            // provider status other than Unknown, Started or Deleted never matches.
            case FollowerStatus.Started or FollowerStatus.Paused:
            {
                if(follower.StrategyProvider.Status.In(StrategyProviderStatus.Unknown, StrategyProviderStatus.Started) &&
                   _followersFilterStorage.FilterTypes.HasFlag(FollowersFilterType.Active))
                    return true;

                if(follower.StrategyProvider.Status == StrategyProviderStatus.Deleted &&
                   _followersFilterStorage.FilterTypes.HasFlag(FollowersFilterType.RemovedByProvider))
                    return true;

                return false;
            }
            // Pending followers count as Active.
            case FollowerStatus.Pending when _followersFilterStorage.FilterTypes.HasFlag(FollowersFilterType.Active):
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
