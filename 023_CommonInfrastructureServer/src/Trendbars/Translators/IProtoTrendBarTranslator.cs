/*
 * Builds a TrendBar from either a ProtoTrendbar or a spot-quote time bar. Both forms take a digits
 * count and a close price, which is a ulong for the proto form and a decimal for the time bar.
 */
using Common.Domain.Symbols.Quotes;
using Common.Domain.TrendBars;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Trendbars.Translators;

public interface IProtoTrendBarTranslator
{
    TrendBar Translate(ProtoTrendbar protoTrendbar, int digits, ulong closePrice);

    TrendBar Translate(ISpotQuoteTimeBar spotQuoteTimeBar, int digits, decimal closePrice);
}
