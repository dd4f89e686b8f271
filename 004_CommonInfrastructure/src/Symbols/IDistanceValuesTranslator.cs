/*
 * Converts raw protobuf distance values, signed or unsigned, into decimals, with the result
 * depending on the ProtoSymbolDistanceType given.
 */
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Symbols
{
    public interface IDistanceValuesTranslator
    {
        decimal ToDomainByDistanceType(long protoValue, ProtoSymbolDistanceType distanceType);

        decimal ToDomainByDistanceType(uint protoValue, ProtoSymbolDistanceType distanceType);
    }
}
