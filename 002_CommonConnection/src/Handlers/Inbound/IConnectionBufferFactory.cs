/*
 * Creates a connection buffer set up for the new frame protocol.
 */
using Common.Connection.Connection.Network;

namespace Common.Connection.Handlers.Inbound
{
    public interface IConnectionBufferFactory
    {
        IConnectionBuffer CreateConnectionBufferForNewFrameProtocol();
    }
}
