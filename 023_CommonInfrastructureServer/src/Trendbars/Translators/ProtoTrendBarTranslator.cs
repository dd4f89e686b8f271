/*
 * Builds domain TrendBars with prices rounded to the symbol's digits. It accepts either a compact
 * server trendbar or an already decoded spot-quote time bar, and in both cases the result is
 * produced by TrendBarFactory. The close price always comes from the caller instead of from the
 * bar.
 */
using Common.Domain.Symbols.Quotes;
using Common.Domain.TrendBars;
using System;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Server.Common;
using Common.Infrastructure.Server.Trendbars;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Trendbars.Translators
{
    [Export(InstanceKind.Single, typeof(ProtoTrendBarTranslator), typeof(IProtoTrendBarTranslator))]
    public sealed class ProtoTrendBarTranslator: IProtoTrendBarTranslator
    {
        /// <summary>
        /// In the server format only low is absolute; open and high are deltas added to low. The
        /// timestamp counts whole minutes since the Unix epoch.
        /// </summary>
        public TrendBar Translate(ProtoTrendbar protoTrendbar, int digits, ulong closePrice)
        {
            DateTime dateTimeFromMinutes = UnixTimeFormatHelper.GetDateTimeFromMinutes(protoTrendbar.UtcTimestampInMinutes);
            double rawLow = protoTrendbar.Low.ToDoubleFromServerQuote();
            // Math.Round uses banker's rounding by default and throws when digits is below 0 or
            // above 15.
            double low = Math.Round(rawLow, digits);
            // Open and high are rounded after the delta is added, so binary floating-point noise
            // from the sum is removed. For example, with 5 digits, a low of 1.23456 plus a delta
            // of 0.0001 gives 1.23466.
            double open = Math.Round(rawLow + protoTrendbar.DeltaOpen.ToDoubleFromServerQuote(), digits);
            double high = Math.Round(rawLow + protoTrendbar.DeltaHigh.ToDoubleFromServerQuote(), digits);
            double close = Math.Round(closePrice.ToDoubleFromServerQuote(), digits);
            return TrendBarFactory.Create(dateTimeFromMinutes, open, high, low, close, protoTrendbar.Volume);
        }

        public TrendBar Translate(ISpotQuoteTimeBar spotQuoteTimeBar, int digits, decimal closePrice)
        {
            DateTime utcTimestamp = spotQuoteTimeBar.UtcTimestamp;
            double low = Math.Round(spotQuoteTimeBar.Low, digits);
            double open = Math.Round(spotQuoteTimeBar.Open, digits);
            double high = Math.Round(spotQuoteTimeBar.High, digits);
            // In this overload the close price is cast from decimal without rounding, unlike open,
            // high and low, so it keeps whatever precision the caller supplied.
            return TrendBarFactory.Create(utcTimestamp, open, high, low, (double)closePrice, spotQuoteTimeBar.Volume);
        }
    }
}
