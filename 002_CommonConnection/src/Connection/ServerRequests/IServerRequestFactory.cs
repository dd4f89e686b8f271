/*
 * Creates server requests, either from a command id paired with a final inbound handler, or in a
 * disconnected form that takes no arguments.
 */
using Common.Connection.Handlers.Inbound;
using Common.Domain.Connection;

namespace Common.Connection.Connection.ServerRequests
{
    public interface IServerRequestFactory
    {
        IServerRequest CreateServerRequest(string cmdId, IFinalInboundHandler finalHandler);
        IServerRequest CreateDisconnectedServerRequest();
    }
}
