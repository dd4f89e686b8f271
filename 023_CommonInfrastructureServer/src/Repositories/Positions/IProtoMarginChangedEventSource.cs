using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.Positions;

/// <summary>
/// Margin changes of positions, held back while suspended.
/// </summary>
public interface IProtoMarginChangedEventSource : IPositionChangedEventSource<ProtoMarginChangedEvent>
{
}
