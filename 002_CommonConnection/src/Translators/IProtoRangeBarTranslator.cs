/*
 * Converts a protobuf range bar into a trend bar using a digits count.
 */
using Common.Domain.TrendBars;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Connection.Translators
{
    public interface IProtoRangeBarTranslator
    {
        TrendBar Translate(ProtoRangebar protoRangebar, int digits);
    }
}
