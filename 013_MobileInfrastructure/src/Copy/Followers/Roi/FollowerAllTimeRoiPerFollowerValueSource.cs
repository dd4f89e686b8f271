/*
 * Provides a follower's all-time ROI as a value source and shares one loading instance per
 * follower. The factory derives from ServicePerEntityFactory and keys the shared
 * FollowerAllTimeRoiValueSource by follower Id. Each consumer receives a
 * FollowerAllTimeRoiPerFollowerValueSource proxy, which reads Value from the shared source and
 * re-raises its Invalidated event. The shared source loads ROI from IFollowerRoiService when that
 * service is ready and again on each readiness change. It keeps the last successful result and
 * ignores cancelled or failed loads. Disposing a proxy detaches it and calls the dispose callback
 * that the base factory supplied.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Roi;
using Common.Domain.Extensions;
using Common.Domain.ValueSources;

namespace Mobile.Infrastructure.Copy.Followers.Roi;

public class FollowerAllTimeRoiPerFollowerValueSource : IFollowerAllTimeRoiValueSource
{
    /// <summary>
    /// This callback comes from the base factory's CreateServiceProxy call; it is invoked with this
    /// proxy on Dispose.
    /// </summary>
    private readonly Action<FollowerAllTimeRoiPerFollowerValueSource> _disposeAction;
    private readonly IFollowerAllTimeRoiValueSource _followerEquityValueSource;

    public FollowerAllTimeRoiPerFollowerValueSource(IFollowerAllTimeRoiValueSource followerEquityValueSource, 
        Action<FollowerAllTimeRoiPerFollowerValueSource> disposeAction, 
        IFollower follower)
    {
        Follower = follower;
        _disposeAction = disposeAction;
        _followerEquityValueSource = followerEquityValueSource;

        // Each proxy subscribes its own handler, so the handlers attached to one proxy live on
        // that proxy and are not attached directly to the shared source.
        _followerEquityValueSource.Invalidated += OnInvalidated;
    }

    public IFollower Follower { get; }
    public event Action Invalidated; 

    /// <summary>
    /// Value and InvalidatedEvent are forwarded unchanged from the shared source; only the
    /// Invalidated event is re-raised through the proxy.
    /// </summary>
    public decimal? Value => _followerEquityValueSource.Value;

    public Common.Domain.Application.Events.IEvent<IInvalidatedEventListener> InvalidatedEvent => _followerEquityValueSource.InvalidatedEvent;

    private void OnInvalidated()
    {
        Invalidated?.Raise();
    }

    /// <summary>
    /// The proxy unsubscribes before calling back, so the shared source no longer raises events
    /// into a proxy that has been released.
    /// </summary>
    public void Dispose()
    {
        _followerEquityValueSource.Invalidated -= OnInvalidated;
        _disposeAction(this);
    }
}

public class FollowerAllTimeRoiValueSource : AbstractValueSource<decimal?>, IFollowerAllTimeRoiValueSource
{
    private readonly IFollower _follower;
    private readonly IFollowerRoiService _followerRoiService;
    private readonly IPrivateCancellationToken _privateCancellationToken;
    private decimal? _value;

    public FollowerAllTimeRoiValueSource(IFollower follower, 
        IFollowerRoiService followerRoiService, 
        IPrivateCancellationTokenFactory privateCancellationTokenFactory)
    {
        ThreadAssert.IsMain();

        _follower = follower;
        // One token is created for the instance and reused for every load, so cancelling it in
        // Dispose affects any request still running.
        _privateCancellationToken = privateCancellationTokenFactory.Create();
        _followerRoiService = followerRoiService;
        
        _followerRoiService.IsReadyChanged += UpdateAllTimeFollowerRoi;
        // The constructor tries to load immediately; if the ROI service is not ready yet, the
        // IsReadyChanged subscription retries the load later.
        UpdateAllTimeFollowerRoi();
    }

    public override decimal? Value => _value;

    private async void UpdateAllTimeFollowerRoi()
    {
        // While the service is not ready, the previous value is kept unchanged and no invalidation
        // is raised.
        if (!_followerRoiService.IsReady)
        {
            return;
        }
        
        var roi = await _followerRoiService.GetAllTimeRoiAsync(_follower, _privateCancellationToken.PublicToken).HandleCancellationForValueTypeResult();
        if (!roi.HasValue)
        {
            // Canceled or error
            return;
        }

        // Only a successful load replaces the value and notifies listeners.
        _value = roi;
        Invalidate();
    }

    public void Dispose()
    {
        _followerRoiService.IsReadyChanged -= UpdateAllTimeFollowerRoi;
        // Cancelling the token makes a pending load end without a value, so no invalidation
        // follows disposal.
        _privateCancellationToken.Cancel();
    }
}

[Export(InstanceKind.Single, "Copy", typeof(IFollowerAllTimeRoiValueSourceFactory))]
public class FollowerAllTimeRoiValueSourceFactory : 
        ServicePerEntityFactory<IFollower, long, IFollowerAllTimeRoiValueSource, FollowerAllTimeRoiPerFollowerValueSource>,
    IFollowerAllTimeRoiValueSourceFactory
{
    private readonly IFollowerRoiService _followerRoiService;
    private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
    public FollowerAllTimeRoiValueSourceFactory(IFollowerRoiService followerRoiService, 
        IPrivateCancellationTokenFactory privateCancellationTokenFactory)
    {
        _followerRoiService = followerRoiService;
        _privateCancellationTokenFactory = privateCancellationTokenFactory;
    }

    /// <summary>
    /// Called by the base factory to build the shared source that all proxies for the same follower
    /// key read from.
    /// </summary>
    protected override IFollowerAllTimeRoiValueSource CreateService(IFollower entity)
    {
        return new FollowerAllTimeRoiValueSource(entity, _followerRoiService, _privateCancellationTokenFactory);
    }

    protected override IFollower GetEntityByProxy(FollowerAllTimeRoiPerFollowerValueSource serviceProxy)
    {
        return serviceProxy.Follower;
    }

    /// <summary>
    /// The follower Id is the sharing key, so two follower objects with the same Id share one
    /// source.
    /// </summary>
    protected override long GetEntityKey(IFollower entity)
    {
        return entity.Id;
    }

    /// <summary>
    /// Wraps the shared source in a proxy that carries the follower, so GetEntityByProxy can map
    /// the proxy back to its entity.
    /// </summary>
    protected override FollowerAllTimeRoiPerFollowerValueSource CreateServiceProxy(IFollower entity,
        IFollowerAllTimeRoiValueSource service,
        Action<FollowerAllTimeRoiPerFollowerValueSource> disposeAction)
    {
        return new FollowerAllTimeRoiPerFollowerValueSource(service, disposeAction, entity);
    }
}
