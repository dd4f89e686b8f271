/*
 * Registers, as one shared instance, the position-changed event source for
 * ProtoTrailingSLChangedEvent messages; all of its behaviour is inherited from
 * PositionChangedEventSource.
 */
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Repositories.Positions;

[Export(InstanceKind.Single, typeof(IProtoTrailingSLChangedEventSource))]
public sealed class ProtoTrailingSLChangedEventSource : PositionChangedEventSource<ProtoTrailingSLChangedEvent>, IProtoTrailingSLChangedEventSource
{
    public ProtoTrailingSLChangedEventSource(IServerCommunicator serverCommunicator)
        : base(serverCommunicator)
    {
    }
}
