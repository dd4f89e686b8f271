/*
 * Adds no members to IInboundHandler; it only gives a distinct type.
 */
using Common.Connection.Connection.Pipelines;

namespace Common.Connection.Handlers.Outbound
{
    public interface IUpgradeToProtobufHandshakeHandler : IInboundHandler
    {
    }
}
