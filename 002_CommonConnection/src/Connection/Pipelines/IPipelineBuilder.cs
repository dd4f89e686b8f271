/*
 * Collects inbound and outbound stream handlers; each Add call returns a builder so calls can be
 * chained, and Build creates a pipeline given a logger.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.Pipelines
{
    public interface IPipelineBuilder
    {
        IPipeline Build(ILogger logger);
        IPipelineBuilder AddOutboundStreamHandler(IOutboundHandler handler);
        IPipelineBuilder AddInboundStreamHandler(IInboundHandler handler);
    }
}
