/*
 * Builds a domain spot quote from a server spot event. Each price is passed to the conversion with
 * that field's ShouldSerialize flag, which says whether the server actually sent it, so an absent
 * price stays distinct from zero. Trend bars, when present, are handed to the time-bar translator.
 */
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Symbol.Quotes
{
    [Export(InstanceKind.Single, typeof(IProtoSpotEventToSpotQuoteTranslator))]
    public class ProtoSpotEventToSpotQuoteTranslator : IProtoSpotEventToSpotQuoteTranslator
    {
        /// <summary>
        /// Shared empty array returned for events without bars, so a quote never carries a null bar
        /// collection and no array is allocated per event.
        /// </summary>
        private static readonly SpotQuoteTimeBar[] _emptySpotQuoteTimeBars = new SpotQuoteTimeBar[0];

        private readonly IProtoSpotEventToSpotQuoteTimeBarsTranslator _protoSpotEventToSpotQuoteTimeBarsTranslator;

        public ProtoSpotEventToSpotQuoteTranslator(IProtoSpotEventToSpotQuoteTimeBarsTranslator protoSpotEventToSpotQuoteTimeBarsTranslator)
        {
            _protoSpotEventToSpotQuoteTimeBarsTranslator = protoSpotEventToSpotQuoteTimeBarsTranslator;
        }

        public ISpotQuote Translate(ProtoSpotEvent protoSpotEvent)
        {
            decimal? ask =  protoSpotEvent.Ask.ToDecimalFromServerQuote(protoSpotEvent.ShouldSerializeAsk());
            decimal? bid =  protoSpotEvent.Bid.ToDecimalFromServerQuote(protoSpotEvent.ShouldSerializeBid());
            // The domain open is taken from the event's SessionClose field; the event has no field
            // named open.
            decimal? open = protoSpotEvent.SessionClose.ToDecimalFromServerQuote(protoSpotEvent.ShouldSerializeSessionClose());
            decimal? high = protoSpotEvent.High.ToDecimalFromServerQuote(protoSpotEvent.ShouldSerializeHigh());
            decimal? low =  protoSpotEvent.Low.ToDecimalFromServerQuote(protoSpotEvent.ShouldSerializeLow());
            long? timestamp = protoSpotEvent.ShouldSerializeTimestamp()? (long?) protoSpotEvent.Timestamp : null;
            var timeBars = protoSpotEvent.Trendbar.Count > 0
                ? _protoSpotEventToSpotQuoteTimeBarsTranslator.Translate(protoSpotEvent.Trendbar)
                : _emptySpotQuoteTimeBars;
            return new SpotQuote(protoSpotEvent.SymbolId, ask, bid, open, high, low, timestamp, timeBars);
        }
    }
}
