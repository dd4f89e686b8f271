using Common.Connection.Connection.Channel.Messages;

namespace Common.Connection.Connection.Channel;

/// <summary> NetworkChannel is type similar to asynchronous Socket, but dedicates to one established connection.
/// NetworkChannel embraces portion of pipeline that is attached to one channel instance. NetworkChannel
/// handles only the part of network socket communication and async reading. NetworkChannel does not
/// participate in general inbound and outbound stream handling, as it only acts at the bounds of the
/// pipeline, but is still part of the pipeline.
/// </summary>
public interface INetworkChannel
{
    /// <summary>
    /// Entry point from the pipeline's outbound end.
    /// </summary>
    void HandleOutboundStream(IOutboundPipelineMessage message);
}
