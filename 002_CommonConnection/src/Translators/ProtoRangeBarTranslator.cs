using System;
using Common.Domain.TrendBars;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Connection.Translators
{
    /// <summary>
    /// Range bar prices come whole and are rounded to the symbol's digits. The bar still being
    /// built carries no close; its open stands in for it.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IProtoRangeBarTranslator))]
    public class ProtoRangeBarTranslator : IProtoRangeBarTranslator
    {
        public TrendBar Translate(ProtoRangebar protoRangebar, int digits)
        {
            double open = Math.Round(protoRangebar.Open.ToDoubleFromServerQuote(), digits);
            double high = Math.Round(protoRangebar.High.ToDoubleFromServerQuote(), digits);
            double low = Math.Round(protoRangebar.Low.ToDoubleFromServerQuote(), digits);
            double close = protoRangebar.ShouldSerializeClose()
                ? Math.Round(protoRangebar.Close.ToDoubleFromServerQuote(), digits)
                : open;

            return TrendBarFactory.Create(UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoRangebar.Timestamp),
                open, high, low, close, protoRangebar.Volume);
        }
    }
}
