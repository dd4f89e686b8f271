/*
 * Handles one inbound pipeline message within its handler context.
 */
using Common.Connection.Connection.Channel;

namespace Common.Connection.Connection.Pipelines;

public interface IInboundHandler
{
    void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message);
}
