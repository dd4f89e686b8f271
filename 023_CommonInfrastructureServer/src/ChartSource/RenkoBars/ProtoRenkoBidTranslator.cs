/*
 * Converts server renko messages into bid-only chart quotes. A bid's millisecond timestamp and
 * server-encoded price become the quote's time and bid. A reply's start timestamp and start price
 * form the initial quote that seeds the aggregator. Both paths set no ask and mark the time as
 * trusted server time.
 */
using Common.Domain.ChartSource;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.ChartSource.RenkoBars
{
    [Export(InstanceKind.Single, typeof(IProtoRenkoBidTranslator))]
    public class ProtoRenkoBidTranslator : IProtoRenkoBidTranslator
    {
        public ChartQuote Translate(ProtoRenkoBid protoRenkoBid)
        {
            var time = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoRenkoBid.Timestamp);
            var price = protoRenkoBid.Price.ToDecimalFromServerQuote();
            var chartQuote = new ChartQuote(time, (double) price, null, true);
            return chartQuote;
        }

        public ChartQuote TranslateInitialQuote(ProtoGetRenkoRes protoGetRenkoRes)
        {
            var startTime =
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoGetRenkoRes.StartTimestamp);
            var startPrice = protoGetRenkoRes.StartPrice.ToDecimalFromServerQuote();
            var chartQuote = new ChartQuote(startTime, (double) startPrice, null, true);
            return chartQuote;
        }
    }
}
