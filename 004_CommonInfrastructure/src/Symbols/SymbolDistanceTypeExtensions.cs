/*
 * Converts symbol distance types between protocol and domain enums in both directions, pairing
 * points with points and percents with percentage. Any other value throws
 * ArgumentOutOfRangeException carrying that value, instead of falling back to a default.
 */
using System;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Symbols
{
    public static class SymbolDistanceTypeExtensions
    {
        public static SymbolDistanceType ToDomain(
            this ProtoSymbolDistanceType protoSymbolDistanceType)
        {
            switch (protoSymbolDistanceType)
            {
                case ProtoSymbolDistanceType.PosPoints:
                    return SymbolDistanceType.DistanceInPoints;
                case ProtoSymbolDistanceType.Percents:
                    return SymbolDistanceType.DistanceInPercentage;
                // A member added to either enum needs a case in both switches, or converting it
                // throws.
                default:
                    throw new ArgumentOutOfRangeException(
                        nameof(protoSymbolDistanceType), protoSymbolDistanceType, null);
            }
        }

        public static ProtoSymbolDistanceType ToProto(
            this SymbolDistanceType symbolDistanceType)
        {
            switch (symbolDistanceType)
            {
                case SymbolDistanceType.DistanceInPoints:
                    return ProtoSymbolDistanceType.PosPoints;
                case SymbolDistanceType.DistanceInPercentage:
                    return ProtoSymbolDistanceType.Percents;
                default:
                    throw new ArgumentOutOfRangeException(
                        nameof(symbolDistanceType), symbolDistanceType, null);
            }
        }
    }
}
