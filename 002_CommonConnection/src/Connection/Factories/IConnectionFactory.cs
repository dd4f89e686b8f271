/*
 * Opens a socket connected to the given connection end point.
 */
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Sockets;

namespace Common.Connection.Connection.Factories;

public interface IConnectionFactory
    {
        ISocket Connect(ConnectionEndPoint remoteEndPoint);
    }
