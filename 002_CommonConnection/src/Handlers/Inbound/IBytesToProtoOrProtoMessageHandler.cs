/*
 * An inbound handler type of its own, adding no members, so it can be injected by type.
 */
using Common.Connection.Connection.Pipelines;

namespace Common.Connection.Handlers.Inbound
{
    public interface IBytesToProtoOrProtoMessageHandler : IInboundHandler
    {
    }
}
