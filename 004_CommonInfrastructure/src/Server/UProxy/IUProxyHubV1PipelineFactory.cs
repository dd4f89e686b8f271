using Common.Connection.Connection.PipelineFactories;

namespace Common.Infrastructure.Server.UProxy
{
    /// <summary>
    /// Builds the pipeline of a connection to the UProxy hub (protocol version 1); a CId connection
    /// can work over it (the copy connection does).
    /// </summary>
    public interface IUProxyHubV1PipelineFactory : ICIdPipelineFactory
    {
    }
}
