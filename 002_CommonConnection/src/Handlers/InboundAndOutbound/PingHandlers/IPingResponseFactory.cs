/*
 * Builds an array of response objects from a measured ping time.
 */
using System;

namespace Common.Connection.Handlers.InboundAndOutbound.PingHandlers
{
    public interface IPingResponseFactory
    {
        object[] CreateResponse(TimeSpan pingTime);
    }
}
