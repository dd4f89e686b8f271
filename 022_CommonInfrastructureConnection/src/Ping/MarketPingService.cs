/*
 * Market-data version of PingService. It supplies a MarketPingRequest for each ping and routes
 * MarketPingResponse messages to the base OnPingResponse handler. The callback is registered in
 * the constructor and removed in OnDispose, which the base Dispose calls last.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Infrastructure.Connection.Responses;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Connection.Ping
{
    [Export(InstanceKind.Single, typeof(IMarketPingService))]
    public class MarketPingService : PingService, IMarketPingService
    {
        public MarketPingService(
            IServerCommunicator serverCommunicator,
            IPowerConsumingMainThreadTimerFactory timerFactory,
            IStopwatchFactory stopWatchFactory) : base(serverCommunicator, timerFactory, stopWatchFactory)
        {
            // This registration runs after the base constructor, which may already have sent a
            // first ping if the communicator was ready.
            ServerCommunicator.RegisterCallback<MarketPingResponse>(OnPingResponse);
        }

        protected override object CreatePingRequest()
        {
            // The base class calls this for every ping, so each send gets a new request object.
            return new MarketPingRequest();
        }

        protected override void OnDispose()
        {
            ServerCommunicator.UnregisterCallback<MarketPingResponse>(OnPingResponse);
        }
    }
}
