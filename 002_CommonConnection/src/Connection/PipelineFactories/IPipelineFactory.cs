using Common.Connection.Connection.Pipelines;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.PipelineFactories;

public interface IPipelineFactory
{
    /// <summary>
    /// The final handler is the last inbound handler in the chain.
    /// </summary>
    IPipeline Create(
        IInboundHandler finalHandler, LoggerFactory loggerFactory);
}
