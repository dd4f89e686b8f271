using System.Linq;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.ChartSource.TickBars
{
    public partial class GetSymbolLiveTickBarPromise
    {
        /// <summary>
        /// The bar being built comes with the spot event of the symbol; events of other symbols,
        /// without a time or without a bar of the requested period are ignored and the promise
        /// keeps waiting. The bar closes at the bid when the event carries one; a bar without its
        /// own volume counts one tick.
        /// </summary>
        private void OnProtoSpotEventReceived(ProtoSpotEvent protoSpotEvent, string correlationId)
        {
            if (protoSpotEvent.SymbolId != _symbolModel.Id || !protoSpotEvent.ShouldSerializeTimestamp())
                return;

            var protoTickbar = protoSpotEvent.Tickbar.FirstOrDefault(IsRequestedPeriod);
            if (protoTickbar == null)
                return;

            var lastQuoteTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoSpotEvent.Timestamp);
            var digits = _symbolModel.DigitsInfo.Digits;
            var liveTickBar = protoSpotEvent.ShouldSerializeBid()
                ? _protoTickBarTranslator.Translate(protoTickbar, digits, 1, lastQuoteTime, protoSpotEvent.Bid)
                : _protoTickBarTranslator.Translate(protoTickbar, digits, 1, lastQuoteTime);

            RaiseCompleted(GetSymbolLiveTickBarPromiseResult.CreateSuccess(liveTickBar, lastQuoteTime));
        }
    }
}
