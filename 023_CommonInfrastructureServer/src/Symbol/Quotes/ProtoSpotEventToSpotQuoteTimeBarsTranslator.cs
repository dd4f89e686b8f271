/*
 * Converts the server's trend bars into domain time bars, one bar per input. Each bar's timestamp
 * arrives as whole UTC minutes, and its prices are sent relative to the low. So the low is decoded
 * first, and open and high are rebuilt by adding their deltas to it.
 */
using System.Collections.Generic;
using Common.Domain.Symbols.Quotes;
using Common.Domain.TrendBars;
using Common.Infrastructure.Server.Trendbars;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Symbol.Quotes
{
    [Export(InstanceKind.Single, typeof(IProtoSpotEventToSpotQuoteTimeBarsTranslator))]
    public class ProtoSpotEventToSpotQuoteTimeBarsTranslator : IProtoSpotEventToSpotQuoteTimeBarsTranslator
    {
        public IReadOnlyCollection<ISpotQuoteTimeBar> Translate(IReadOnlyCollection<ProtoTrendbar> protoTrendbars)
        {
            return protoTrendbars.SelectArray(TranslateSingleTrendBar);
        }

        private ISpotQuoteTimeBar TranslateSingleTrendBar(ProtoTrendbar protoTrendbar)
        {
            var time = Core.Framework.Extension.Time.UnixTimeFormatHelper.GetDateTimeFromMinutes(protoTrendbar.UtcTimestampInMinutes);
            double low = protoTrendbar.Low.ToDoubleFromServerQuote();
            // Example: a low decoding to 1.1000 and a DeltaOpen decoding to 0.0005 give an open of
            // 1.1005; high follows the same rule with DeltaHigh.
            double open = low + protoTrendbar.DeltaOpen.ToDoubleFromServerQuote();
            double high = low + protoTrendbar.DeltaHigh.ToDoubleFromServerQuote();
            TimeFrame timeFrame = protoTrendbar.Period.ToDomainTimeFrame();
            return new SpotQuoteTimeBar(time, protoTrendbar.Volume, open, high, low, timeFrame);
        }
    }
}
