/*
 * Exposes the persisted filter selection held in FollowersFilterMemento and raises Changed when a
 * different selection is set.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Followers.Filter;

namespace Mobile.Infrastructure.Copy.Followers.Filter;

[Export(InstanceKind.Single, "Copy", typeof(IFollowersFilterStorage))]
public class FollowersFilterStorage : IFollowersFilterStorage
{
    private readonly FollowersFilterMemento _followersFilterMemento;

    public FollowersFilterStorage(FollowersFilterMemento followersFilterMemento)
    {
        _followersFilterMemento = followersFilterMemento;
    }
    public event Action? Changed;
    public FollowersFilterType FilterTypes
    {
        get => _followersFilterMemento.FilterTypes;
        set
        {
            // Setting the current value again changes nothing and raises no Changed, so listeners
            // react only to real changes.
            if(_followersFilterMemento.FilterTypes == value) 
                return;
            
            _followersFilterMemento.FilterTypes = value;
            Changed.Raise();
        }
    }
}
