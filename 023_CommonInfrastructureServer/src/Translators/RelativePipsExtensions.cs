/*
 * Converts relative stop distances between the protobuf integer form and domain pips by dividing
 * or multiplying by the pip size and 100000. For a pip size of 0.0001, 500 becomes 50 pips and
 * back again. The cast to long truncates, so 12.345 pips gives 123.
 */
using Common.Domain;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Translators
{
    public static class RelativePipsExtensions
    {
        private const int MinimalPriceIncrement = 100000;

        public static decimal RelativePipsToDomainPips(this long protoRelativePips, DigitsInfo digitsInfo)
        {
            return protoRelativePips / digitsInfo.PipSize / MinimalPriceIncrement;
        }

        public static long DomainPipsToRelativePips(this decimal pips, DigitsInfo digitsInfo)
        {
            return (long)(pips * digitsInfo.PipSize * MinimalPriceIncrement);
        }
    }
}
