/*
 * Sends spot-quote subscribe and unsubscribe requests to the server and turns incoming spot events
 * into quote objects for listeners. Both public calls do nothing while the communicator is not
 * ready or the id array is empty. Subscription marks are applied at different times: subscribed
 * only after the server confirms, unsubscribed immediately before the request is sent. Listeners
 * get BeforeUnsubscribingFrom synchronously, while SubscribedTo and UnsubscribedFrom are raised
 * only on a successful response. Events carrying tickbar data are skipped, so only plain quote
 * events reach QuoteReceived.
 */
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Promises.Requests;
using Common.Domain.Symbols.Quotes;
using Common.Infrastructure.Server.Symbol.Quotes;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Symbol.Quotes
{
    [Export(InstanceKind.Single, typeof(ISpotQuoteSubscriptionClient), typeof(ISpotQuoteReceiveClient))]
    public class SpotQuoteClient : ISpotQuoteSubscriptionClient, ISpotQuoteReceiveClient
    {
        private readonly IBuildConfiguration _commonBuildConfiguration;
        private readonly IServerCommunicator _communicator;
        private readonly IIsSymbolSubscribedChanger _isSymbolSubscribedChanger;
        private readonly IProtoSpotEventToSpotQuoteTranslator _protoSpotEventToSpotQuoteTranslator;

        public SpotQuoteClient(
            IServerCommunicator communicator,
            IProtoSpotEventToSpotQuoteTranslator protoSpotEventToSpotQuoteTranslator,
            IBuildConfiguration commonBuildConfiguration,
            IIsSymbolSubscribedChanger isSymbolSubscribedChanger)
        {
            _communicator = communicator;
            _protoSpotEventToSpotQuoteTranslator = protoSpotEventToSpotQuoteTranslator;
            _commonBuildConfiguration = commonBuildConfiguration;
            _isSymbolSubscribedChanger = isSymbolSubscribedChanger;
            _communicator.RegisterCallback<ProtoSpotEvent>(ProtoQuoteEventReceived);
        }

        public bool WasFirstQuoteReceived { get; private set; }

        public event System.Action<ISpotQuote> QuoteReceived;
        public event System.Action<long[]> BeforeUnsubscribingFrom;
        public event System.Action<long[]> UnsubscribedFrom;
        public event System.Action<long[]> SubscribedTo;

        public void Subscribe(long[] symbols)
        {
            if (!_communicator.IsReady)
            {
                return;
            }
            
            if (symbols.IsEmpty())
            {
                return;
            }

            InternalSubscribe(symbols);
        }

        public void Unsubscribe(long[] symbols)
        {
            if (!_communicator.IsReady)
            {
                return;
            }
            
            if (symbols.IsEmpty())
            {
                return;
            }

            InternalUnsubscribe(symbols);
        }

        private void InternalUnsubscribe(long[] symbols)
        {
            // The request gets its own copy of the id array.
            var protoUnsubscribeSpotQuotesReq = new ProtoUnsubscribeSpotQuotesReq { SymbolId = symbols.ToArray() };

            // The ids are marked unsubscribed before the request goes out, whatever its result. A
            // failed response leaves the mark in place and only suppresses UnsubscribedFrom.
            _isSymbolSubscribedChanger.MarkAsUnsubscribed(symbols);
            BeforeUnsubscribingFrom.Raise(symbols);
            _communicator.SendRequest(protoUnsubscribeSpotQuotesReq)
                .OnComplete(args => OnUnsubscribed(symbols, args));
        }

        private void OnUnsubscribed(long[] symbols, IResultWithResponse args)
        {
            if (!args.Succeed)
            {
                return;
            }

            UnsubscribedFrom.Raise(symbols);
        }

        private void InternalSubscribe(long[] symbols)
        {
            var protoSubscribeSpotQuotesReq = new ProtoSubscribeSpotQuotesReq();
            protoSubscribeSpotQuotesReq.SymbolId = symbols;
            // The stale-quote filtering flag is set only in builds where IsSqaEnabled is true;
            // otherwise the field keeps its default.
            if (_commonBuildConfiguration.IsSqaEnabled)
            {
                protoSubscribeSpotQuotesReq.EnableStaleQuotesFiltering = true;
            }
            _communicator.SendRequest(protoSubscribeSpotQuotesReq)
                .OnComplete(args => OnSubscribed(symbols, args));
        }

        private void OnSubscribed(long[] symbols, IResultWithResponse args)
        {
            if (!args.Succeed)
            {
                return;
            }

            // Reached only on success, so a failed subscribe leaves no mark and raises no event.
            _isSymbolSubscribedChanger.MarkAsSubscribed(symbols);
            SubscribedTo.Raise(symbols);
        }

        private void ProtoQuoteEventReceived(ProtoSpotEvent protoQuoteEvent, string cmdId)
        {
            // Events with a non-empty tickbar are dropped here without translation and without
            // setting WasFirstQuoteReceived.
            if (!protoQuoteEvent.Tickbar.IsNullOrEmpty())
            {
                return;
            }
            
            // Once set, it stays true for the lifetime of the client.
            WasFirstQuoteReceived = true;
            var quoteEvent = _protoSpotEventToSpotQuoteTranslator.Translate(protoQuoteEvent);
            QuoteReceived.Raise(quoteEvent);
        }

        public void Dispose()
        {
            // Only the event callback is removed; no unsubscribe request is sent.
            _communicator.UnregisterCallback<ProtoSpotEvent>(ProtoQuoteEventReceived);
        }
    }
}
