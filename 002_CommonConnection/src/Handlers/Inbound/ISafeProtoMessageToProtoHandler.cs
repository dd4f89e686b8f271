using Common.Connection.Connection.Pipelines;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// An unwrapping handler whose failures are logged instead of failing the pipeline.
    /// </summary>
    public interface ISafeProtoMessageToProtoHandler : IInboundHandler
    {
    }
}
