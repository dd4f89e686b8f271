/*
 * Answers a trading ping with two response objects, a TradingPingResponse followed by a
 * MarketPingResponse, both carrying the same measured ping time.
 */
using System;
using Common.Infrastructure.Connection.Responses;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Connection.Handlers
{
    [Export(InstanceKind.Single, typeof(Common.Connection.Handlers.InboundAndOutbound.PingHandlers.ITradingPingResponseFactory))]
    public class MobileTradingPingResponseFactory : Common.Connection.Handlers.InboundAndOutbound.PingHandlers.ITradingPingResponseFactory
    {
        public object[] CreateResponse(TimeSpan pingTime)
        {
            return new object[] { new TradingPingResponse(pingTime), new MarketPingResponse(pingTime) };
        }
    }
}
