using Common.Connection.Connection.PipelineFactories;

namespace Common.Infrastructure.Server.UProxy
{
    /// <summary>
    /// Builds the pipeline of a connection to the UProxy hub (protocol version 1).
    /// </summary>
    public interface IUProxyHubV1PipelineFactory : IPipelineFactory
    {
    }
}
