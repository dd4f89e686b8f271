/*
 * Persisted root state for the followers filter; a new instance starts with
 * FollowersFilterType.All selected.
 */
using Common.Domain.Persistence;

namespace Mobile.Infrastructure.Copy.Followers.Filter;

public class FollowersFilterMemento: IRootMemento
{
    public FollowersFilterMemento()
    {
        FilterTypes = Domain.Copy.Followers.Filter.FollowersFilterType.All;
    }

    public Domain.Copy.Followers.Filter.FollowersFilterType FilterTypes { get; set; }
}
