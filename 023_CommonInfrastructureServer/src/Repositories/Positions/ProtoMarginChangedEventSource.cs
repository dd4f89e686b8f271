/*
 * Registers, as one shared instance, the position-changed event source for ProtoMarginChangedEvent
 * messages; all of its behaviour is inherited from PositionChangedEventSource.
 */
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Repositories.Positions;

[Export(InstanceKind.Single, typeof(IProtoMarginChangedEventSource))]
public sealed class ProtoMarginChangedEventSource : PositionChangedEventSource<ProtoMarginChangedEvent>, IProtoMarginChangedEventSource
{
    public ProtoMarginChangedEventSource(IServerCommunicator serverCommunicator)
        : base(serverCommunicator)
    {
    }
}
