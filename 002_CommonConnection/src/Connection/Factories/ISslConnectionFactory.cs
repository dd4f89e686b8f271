/*
 * Opens a remote connection to the given connection end point.
 */
using Core.Framework.Extension.Connection;

namespace Common.Connection.Connection.Factories;

public interface ISslConnectionFactory
    {
        IRemoteConnection Connect(ConnectionEndPoint remoteEndPoint);
    }
