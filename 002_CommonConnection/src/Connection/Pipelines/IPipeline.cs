using Common.Connection.Connection.Channel;

namespace Common.Connection.Connection.Pipelines;

/// <summary>
/// Pipeline is a container for all pipeline handlers and channel. Its main purpose is to provide a common abstraction
/// for a layered network application, where one handler processes the output of another, as well as a simple method
/// Send(message) for outbound messages that hides the complex handling process.
/// </summary>
public interface IPipeline
{
    void SendInboundStream(IInboundPipelineMessage message);

    /// <summary>
    /// Must be called before any traffic flows, since the channel is not set at construction.
    /// </summary>
    void SetNetworkChannel(INetworkChannel networkChannel);

    void SendOutboundStream(IOutboundPipelineMessage message);
}
