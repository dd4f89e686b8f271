using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.Positions;

/// <summary>
/// Trailing stop loss changes of positions, held back while suspended.
/// </summary>
public interface IProtoTrailingSLChangedEventSource : IPositionChangedEventSource<ProtoTrailingSLChangedEvent>
{
}
