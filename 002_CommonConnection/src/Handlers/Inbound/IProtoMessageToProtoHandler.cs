using Common.Connection.Connection.Pipelines;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// Unwraps a received ProtoMessage envelope into the protobuf object it carries.
    /// </summary>
    public interface IProtoMessageToProtoHandler : IInboundHandler
    {
    }
}
