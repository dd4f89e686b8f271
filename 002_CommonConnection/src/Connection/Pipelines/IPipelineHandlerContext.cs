/*
 * Gives a pipeline handler two calls for sending a message in either the inbound or the outbound
 * direction.
 */
using Common.Connection.Connection.Channel;

namespace Common.Connection.Connection.Pipelines
{
    public interface IPipelineHandlerContext
    {
        void SendInboundStream(IInboundPipelineMessage message);
        void SendOutboundStream(IOutboundPipelineMessage message);
    }
}
