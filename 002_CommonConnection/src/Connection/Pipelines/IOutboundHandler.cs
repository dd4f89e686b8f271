/*
 * Handles one outbound pipeline message within its handler context.
 */
using Common.Connection.Connection.Channel;

namespace Common.Connection.Connection.Pipelines;

public interface IOutboundHandler
{
    void HandleOutboundStream(IOutboundHandlerContext context, IOutboundPipelineMessage message);
}
