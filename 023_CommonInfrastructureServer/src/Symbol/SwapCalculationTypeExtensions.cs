/*
 * Maps the proto swap calculation type to the domain enum: Pips becomes Points and Percentage
 * stays Percentage. Any other value throws ArgumentOutOfRangeException carrying that value, so a
 * new proto member needs its own case here.
 */
using System;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Symbol
{
    public static class SwapCalculationTypeExtensions
    {
        public static SwapCalculationType ToDomain(this ProtoSwapCalculationType protoSwapCalculationType)
        {
            switch (protoSwapCalculationType)
            {
                case ProtoSwapCalculationType.Pips:
                    return SwapCalculationType.Points;
                case ProtoSwapCalculationType.Percentage:
                    return SwapCalculationType.Percentage;
                default:
                    throw new ArgumentOutOfRangeException(nameof(protoSwapCalculationType), protoSwapCalculationType, null);
            }
        }
    }
}
