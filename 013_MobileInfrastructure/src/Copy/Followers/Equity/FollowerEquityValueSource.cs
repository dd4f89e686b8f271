/*
 * Holds the latest known equity of one follower on the main thread and invalidates whenever it is
 * replaced. The value is filled from three places: a fetch started in the constructor, a repeat
 * fetch on every tick of a one-minute timer, and pushes from the provider's callback after trading
 * executions. Fetches run through a singular async operation. A fetch that returns null leaves the
 * previous value in place, so Value is null only until the first successful fetch or push.
 */
using System.Timers;
using Common.Domain.Async;
using Common.Domain.Timers;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Timer = System.Timers.Timer;

namespace Mobile.Infrastructure.Copy.Followers.Equity;

public class FollowerEquityValueSource : AbstractValueSource<decimal?>, IFollowerEquityValueSource
{
    private const int EquityRefreshIntervalInMinutes = 1;
    
    private readonly IFollower _follower;
    private readonly IFollowerEquityProvider _followerEquityProvider;
    private readonly IActiveStateMainThreadTimer _refreshTimer;
    private readonly ISingularAsyncOperation _updateEquitySingularAsyncOperation;

    private decimal? _value;
    
    public FollowerEquityValueSource(IFollower follower, IFollowerEquityProvider followerEquityProvider, ISingularAsyncOperationFactory singularAsyncOperationFactory,
        IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory) : base(ThreadKind.Main)
    {
        ThreadAssert.IsMain();
        
        _follower = follower;
        _followerEquityProvider = followerEquityProvider;
        // The timer is started before the first fetch is started and before the push callback is
        // registered.
        _refreshTimer = CreateAndStartRefreshTimer(activeStateMainThreadTimerFactory);
        _updateEquitySingularAsyncOperation = singularAsyncOperationFactory.Create(UpdateEquityAsync);
        _updateEquitySingularAsyncOperation.Start();
        _followerEquityProvider.RegisterEquityUpdateCallback(_follower, OnEquityUpdated);
    }

    public override decimal? Value => _value;
    
    private void OnEquityUpdated(decimal newEquity)
    {
        // Pushed values always carry a decimal, so unlike the fetch path there is no null case to
        // skip here.
        _value = newEquity;
        Invalidate();
    }

    private void RefreshEquity()
    {
        _updateEquitySingularAsyncOperation.Start();
    }
    
    private async Task UpdateEquityAsync(IPublicCancellationToken cancellationToken)
    {
        var equity = await _followerEquityProvider.GetFollowerEquityAsync(_follower, cancellationToken);
        // A failed fetch keeps the last good value instead of clearing it, and raises no
        // invalidation.
        if(!equity.HasValue)
            return;
        
        _value = equity;
        Invalidate();
    }
    
    private IActiveStateMainThreadTimer CreateAndStartRefreshTimer(IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory)
    {
        var timer = activeStateMainThreadTimerFactory.Create(ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
        timer.Interval = TimeSpan.FromMinutes(EquityRefreshIntervalInMinutes);
        timer.Tick += RefreshEquity;
        timer.Start();
        return timer;
    }

    /// <summary>
    /// Undoes every hookup the constructor made: the provider callback, the timer tick handler, the
    /// timer and the async operation.
    /// </summary>
    public void Dispose()
    {
        _followerEquityProvider.UnregisterEquityUpdateCallback(_follower, OnEquityUpdated);
        _refreshTimer.Tick -= RefreshEquity;
        _refreshTimer.Dispose();
        _updateEquitySingularAsyncOperation.Dispose();
    }
}
