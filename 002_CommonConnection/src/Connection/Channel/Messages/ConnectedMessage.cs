/*
 * Inbound pipeline notice that a connection exists, carrying the remote end point.
 */
using Core.Framework.Extension.Connection;

namespace Common.Connection.Connection.Channel.Messages;

public class ConnectedMessage : IInboundPipelineMessage
{
    public ConnectedMessage(ConnectionEndPoint remoteEndPoint)
    {
        RemoteEndPoint = remoteEndPoint;
    }

    public ConnectionEndPoint RemoteEndPoint { get; }
}
