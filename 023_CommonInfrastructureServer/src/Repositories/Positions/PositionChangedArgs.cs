/*
 * Immutable carrier pairing a server position-change event and its command id with the domain
 * position. AlgoPositionRepository switches on the event's runtime type, and the command id may be
 * null.
 */
using Common.Domain.Trading.Positions;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.Positions
{
    public class PositionChangedArgs
    {
        public PositionChangedArgs(string cmdId, IProtoPositionChangedEvent protoEvent, IPosition position)
        {
            CmdId = cmdId;
            ProtoEvent = protoEvent;
            Position = position;
        }

        public string CmdId { get; }

        public IProtoPositionChangedEvent ProtoEvent { get; }

        public IPosition Position { get; }
    }
}
