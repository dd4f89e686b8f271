/*
 * Contract for driving one connection's pipeline. It connects to an end point, disconnects with a
 * reason (Manually by default), sends messages or requests, and raises events for authentication,
 * connection, disconnection, failures and received responses, with the current ConnectionState
 * exposed.
 */
using System;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Domain.Connection;
using Core.Framework.Extension.Connection;

namespace Common.Connection.Connection.PipelineManagement;

public interface IPipelineManager
{
    void Connect(ConnectToEndPointMessage endPoint);
    void Disconnect(DisconnectReason disconnectReason = DisconnectReason.Manually);
    void SendMessage(IOutboundPipelineMessage message);
    IServerRequest SendRequest(object request);
    event Action Authenticated;
    event Action<DisconnectReason> Disconnected;
    event Action<ConnectionEndPoint> Connected;
    event Action<PipelineFailureMessage> PipelineFailureMessageReceived;
    event Action<ReceivedResponseOrEventPipelineMessage> PipelineMessageReceived;
    ConnectionState State { get; }
}
