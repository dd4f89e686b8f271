/*
 * Outbound pipeline request that asks to connect to the remote end point it carries.
 */
using Core.Framework.Extension.Connection;

namespace Common.Connection.Connection.Channel.Messages;

public class ConnectToEndPointMessage : IOutboundPipelineMessage
{
    public ConnectToEndPointMessage(ConnectionEndPoint remoteEndPoint)
    {
        RemoteEndPoint = remoteEndPoint;
    }

    public ConnectionEndPoint RemoteEndPoint { get; }
}
