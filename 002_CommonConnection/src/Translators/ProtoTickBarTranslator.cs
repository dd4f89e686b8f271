using System;
using Common.Domain.TrendBars;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Connection.Translators
{
    /// <summary>
    /// The server tick bar stores open, high and close as deltas from low; prices are rounded to
    /// the symbol's digits. A bar without its own volume or time takes the given ones.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IProtoTickBarTranslator))]
    public class ProtoTickBarTranslator : IProtoTickBarTranslator
    {
        public TrendBar Translate(ProtoTickbar protoTickbar, int digits, uint defaultVolume, DateTime timeOffset)
        {
            return Translate(protoTickbar, digits, defaultVolume, timeOffset, checked((ulong)protoTickbar.Low + protoTickbar.DeltaClose));
        }

        public TrendBar Translate(ProtoTickbar protoTickbar, int digits, uint defaultVolume, DateTime timeOffset, ulong closePrice)
        {
            double rawLow = protoTickbar.Low.ToDoubleFromServerQuote();
            double low = Math.Round(rawLow, digits);
            double open = Math.Round(rawLow + protoTickbar.DeltaOpen.ToDoubleFromServerQuote(), digits);
            double high = Math.Round(rawLow + protoTickbar.DeltaHigh.ToDoubleFromServerQuote(), digits);
            double close = Math.Round(closePrice.ToDoubleFromServerQuote(), digits);

            var openDateTime = protoTickbar.ShouldSerializeTimestamp()
                ? UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoTickbar.Timestamp)
                : timeOffset;
            var volume = protoTickbar.ShouldSerializeVolume() ? protoTickbar.Volume : defaultVolume;

            return TrendBarFactory.Create(openDateTime, open, high, low, close, volume);
        }
    }
}
