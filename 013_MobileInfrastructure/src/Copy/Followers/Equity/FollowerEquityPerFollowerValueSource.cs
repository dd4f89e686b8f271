/*
 * Wraps a shared follower equity value source in a per-consumer proxy. Value and InvalidatedEvent
 * are read straight from the wrapped source, and its Invalidated event is re-raised as this
 * object's own. Dispose detaches from the wrapped source and passes the proxy to the callback
 * given at construction. It does not dispose the wrapped source itself.
 */
using Common.Domain.Application.Events;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;

namespace Mobile.Infrastructure.Copy.Followers.Equity;

public class FollowerEquityPerFollowerValueSource : IFollowerEquityValueSource
{
    private readonly Action<FollowerEquityPerFollowerValueSource> _disposeAction;
    private readonly IFollowerEquityValueSource _followerEquityValueSource;
    
    public FollowerEquityPerFollowerValueSource(IFollower follower,
        IFollowerEquityValueSource followerEquityValueSource,
        Action<FollowerEquityPerFollowerValueSource> disposeAction)
    {
        Follower = follower;
        _followerEquityValueSource = followerEquityValueSource;
        _disposeAction = disposeAction;
        // Subscribed here and removed in Dispose, so the proxy relays the wrapped source's
        // invalidations until it is disposed.
        _followerEquityValueSource.Invalidated += OnInvalidated;
    }
    
    public IFollower Follower { get; }
    public decimal? Value => _followerEquityValueSource.Value;
    public IEvent<IInvalidatedEventListener> InvalidatedEvent => _followerEquityValueSource.InvalidatedEvent;
    public event Action? Invalidated;
    private void OnInvalidated()
    {
        Invalidated.Raise();
    }
    public void Dispose()
    {
        _followerEquityValueSource.Invalidated -= OnInvalidated;
        // Whatever releases the wrapped source is up to this callback; the proxy only reports
        // itself as gone.
        _disposeAction(this);
    }
}
