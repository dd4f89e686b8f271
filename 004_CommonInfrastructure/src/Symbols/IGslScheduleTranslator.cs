/*
 * Maps a ProtoGSLSchedule protobuf object into the domain GSLSchedule, in one direction only.
 */
using Common.Domain.Symbols.GSL;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Symbols
{
    public interface IGslScheduleTranslator
    {
        GSLSchedule ToDomain(ProtoGSLSchedule protoObject);
    }
}
