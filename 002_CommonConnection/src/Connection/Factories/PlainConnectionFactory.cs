/*
 * Opens a plain TCP connection. It creates a stream socket through the injected socket factory,
 * connects it synchronously to the end point's IPAddressToConnect and Port, and returns the
 * connected socket to the caller.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Sockets;

namespace Common.Connection.Connection.Factories;

[Export(InstanceKind.Single, typeof(IConnectionFactory))]
public class PlainConnectionFactory : IConnectionFactory
{
    private readonly ISocketFactory _socketFactory;

    public PlainConnectionFactory(ISocketFactory socketFactory)
    {
        _socketFactory = socketFactory;
    }

    #region IConnectionFactory Members

    public ISocket Connect(ConnectionEndPoint remoteEndPoint)
    {
        // Stream and Tcp are fixed here, so this factory only yields TCP stream sockets.
        ISocket socket = _socketFactory.CreateSocket(SocketType.Stream, ProtocolType.Tcp);
        socket.Connect(remoteEndPoint.IPAddressToConnect, remoteEndPoint.Port);
        return socket;
    }

    #endregion
}
