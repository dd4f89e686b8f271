/*
 * Fetches a follower's account equity over the copy connection and pushes fresh values to
 * registered callbacks. GetFollowerEquityAsync waits for the communicator to be ready, then sends
 * a one-off equity request built from plant id and trader login. Callbacks are stored per plant id
 * and trader login pair. When a trading execution event arrives for a pair with callbacks, the
 * equity is requested again and every callback for that pair receives the new value. A failed
 * request, a cancelled one or an unready communicator yields null, and no callback is notified.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;
using Common.Domain.Extensions;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;

namespace Mobile.Infrastructure.Copy.Followers.Equity;

[Export(Core.Container.Attributes.InstanceKind.Single, "Copy", typeof(IFollowerEquityProvider))]
public class FollowerEquityProvider : IFollowerEquityProvider
{
    private readonly ICopyCommunicator _copyCommunicator;
    private readonly IPrivateCancellationToken _instanceCancellationToken;
    private readonly IDisposable _tradingExecutionEventSubscription;

    /// <summary>
    /// An entry is created on first registration, and unregistering only shrinks its list, never
    /// removing the key. Dispose clears the whole map.
    /// </summary>
    private readonly IDictionary<PlantTraderLoginKey, List<Action<decimal>>> _traderLoginUpdateCallbackMap = 
        new Dictionary<PlantTraderLoginKey, List<Action<decimal>>>();

    public FollowerEquityProvider(ICopyCommunicator copyCommunicator, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
    {
        _copyCommunicator = copyCommunicator;
        // One subscription for the provider's lifetime; the returned handle is disposed in Dispose
        // to stop further events.
        _tradingExecutionEventSubscription = _copyCommunicator.RegisterCallback<ProtoJMTradingExecutionEvent>(TradingExecutionEventReceived);
        _instanceCancellationToken = privateCancellationTokenFactory.Create();
    }

    public void RegisterEquityUpdateCallback(IFollower follower, Action<decimal> equityUpdateCallback)
    {
        var plantTraderLoginKey = new PlantTraderLoginKey(follower.PlantId, follower.TraderLogin);
        RegisterCallbackInMap(plantTraderLoginKey, equityUpdateCallback);
    }

    public void UnregisterEquityUpdateCallback(IFollower follower, Action<decimal> equityUpdateCallback)
    {
        var plantTraderLoginKey = new PlantTraderLoginKey(follower.PlantId, follower.TraderLogin);
        UnRegisterCallbackFromMap(plantTraderLoginKey, equityUpdateCallback);
    }

    public async Task<decimal?> GetFollowerEquityAsync(IFollower follower, IPublicCancellationToken cancellationToken)
    {
        ThreadAssert.IsMain();
        
        // Waiting here keeps the request below from being skipped just because the connection is
        // still starting.
        await _copyCommunicator.ReadyAsync(cancellationToken);
        return await SendFollowerEquityRequestAsync(follower.PlantId, follower.TraderLogin, cancellationToken);
    }

    private async Task<decimal?> SendFollowerEquityRequestAsync(string plantId, long traderLogin, IPublicCancellationToken cancellationToken)
    {
        // Returns null instead of waiting. The execution-event path calls this without any
        // readiness wait.
        if(!_copyCommunicator.IsReady)
            return null;

        var protoJmGetAccountEquityReq = new ProtoJMGetAccountEquityReq
        {
            PlantId = plantId, TraderLogin = traderLogin
        };

        var requestResult = await _copyCommunicator.SendRequestAsTask<ProtoJMGetAccountEquityRes>(protoJmGetAccountEquityReq, cancellationToken)
            .HandleCancellation();

        // The negated property pattern also matches a null result, so both a missing result and a
        // failed one give null.
        if(requestResult is not {Succeed: true}) 
            return null;
            
        var equity = requestResult.Response.ToMoneyWithPrecision(requestResult.Response.Equity);
        return equity;
    }

    /// <summary>
    /// Runs as an async void message handler and requests with PublicCancellationToken.None, so the
    /// follow-up request is tied to no caller and runs until it completes.
    /// </summary>
    private async void TradingExecutionEventReceived(ProtoJMTradingExecutionEvent tradingExecutionEvent, string cmdId)
    {
        ThreadAssert.IsMain();
        
        var plantId = tradingExecutionEvent.PlantId;
        var traderLogin = tradingExecutionEvent.TraderLogin;
        
        if(!_traderLoginUpdateCallbackMap.TryGetValue(new PlantTraderLoginKey(plantId, traderLogin), out var callbacks))
            return;

        // A key can remain with an empty list after all of its callbacks unregister. Returning
        // here avoids a network request nobody would receive.
        if(callbacks.IsEmpty())
            return;
        
        // The callback list was captured before this await, so registrations added to the same
        // list meanwhile are included in the loop below.
        var equity = await SendFollowerEquityRequestAsync(plantId, traderLogin, PublicCancellationToken.None);
        if(!equity.HasValue)
            return;

        var newEquity = equity.Value;
        foreach(var callback in callbacks)
            callback(newEquity);
    }

    private void RegisterCallbackInMap(PlantTraderLoginKey plantTraderLoginKey, Action<decimal> equityUpdateCallback)
    {
        if(!_traderLoginUpdateCallbackMap.TryGetValue(plantTraderLoginKey, out var callbacks))
        {
            _traderLoginUpdateCallbackMap.Add(plantTraderLoginKey, new List<Action<decimal>> { equityUpdateCallback });
            return;
        }
        // Registering the same delegate twice for a key is ignored, so each callback fires once
        // per update.
        if(callbacks.Contains(equityUpdateCallback))
            return;
        
        callbacks.Add(equityUpdateCallback);
    }
    
    private void UnRegisterCallbackFromMap(PlantTraderLoginKey key, Action<decimal> equityUpdateCallback)
    {
        if(!_traderLoginUpdateCallbackMap.TryGetValue(key, out var callbacks))
            return;
        
        // Removing a delegate or key that was never registered does nothing.
        callbacks.Remove(equityUpdateCallback);
    }

    public void Dispose()
    {
        // The event subscription is dropped first so that no new execution event starts a request
        // while the map is being cleared.
        _tradingExecutionEventSubscription.Dispose();
        _instanceCancellationToken.Cancel();
        _traderLoginUpdateCallbackMap.Clear();
    } 
}
