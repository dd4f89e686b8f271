/*
 * Builds one FollowerEquityValueSource per follower and hands out
 * FollowerEquityPerFollowerValueSource proxies around it. The ServicePerEntityFactory base is
 * given four hooks: building the real source, wrapping it in a proxy with a dispose callback,
 * keying a follower and reading the follower back from a proxy. Each new source receives this
 * factory's equity provider, async operation factory and timer factory.
 */
using Common.Domain.Async;
using Common.Domain.Timers;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;

namespace Mobile.Infrastructure.Copy.Followers.Equity;

[Export(Core.Container.Attributes.InstanceKind.Single, "Copy", typeof(IFollowerEquityValueSourceFactory))]
public class FollowerEquityValueSourceFactory : ServicePerEntityFactory<IFollower, long, IFollowerEquityValueSource, FollowerEquityPerFollowerValueSource>,
    IFollowerEquityValueSourceFactory
{
    private readonly IActiveStateMainThreadTimerFactory _activeStateMainThreadTimerFactory;
    private readonly IFollowerEquityProvider _followerEquityProvider;
    private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

    public FollowerEquityValueSourceFactory(IFollowerEquityProvider followerEquityProvider, 
        ISingularAsyncOperationFactory singularAsyncOperationFactory, IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory)
    {
        _followerEquityProvider = followerEquityProvider;
        _singularAsyncOperationFactory = singularAsyncOperationFactory;
        _activeStateMainThreadTimerFactory = activeStateMainThreadTimerFactory;
    }
    
    protected override IFollowerEquityValueSource CreateService(IFollower entity)
    {
        return new FollowerEquityValueSource(entity, _followerEquityProvider, _singularAsyncOperationFactory, _activeStateMainThreadTimerFactory);
    }

    /// <summary>
    /// Returns the follower stored in the proxy when CreateServiceProxy built it.
    /// </summary>
    protected override IFollower GetEntityByProxy(FollowerEquityPerFollowerValueSource serviceProxy)
    {
        return serviceProxy.Follower;
    }

    protected override long GetEntityKey(IFollower entity)
    {
        // The key is the follower's Id, not the object, so two follower instances with the same Id
        // give the same key.
        return entity.Id;
    }

    protected override FollowerEquityPerFollowerValueSource CreateServiceProxy(IFollower entity, IFollowerEquityValueSource service,
        Action<FollowerEquityPerFollowerValueSource> disposeAction)
    {
        // The base factory supplies the dispose callback, and the proxy calls it from its own
        // Dispose.
        return new FollowerEquityPerFollowerValueSource(entity, service, disposeAction);
    }
}
