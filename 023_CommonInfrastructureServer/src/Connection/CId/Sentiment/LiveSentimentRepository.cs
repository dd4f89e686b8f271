/*
 * Keeps live market-sentiment figures per symbol and reference-counts subscriptions on the main
 * CId connection. Subscribe and Unsubscribe adjust a per-symbol counter. Only the move from zero
 * to one sends a subscribe request, and only the drop to zero starts an unsubscribe timer, whose
 * tick sends the unsubscribe request. A new subscription while that timer is pending cancels it,
 * so a quick unsubscribe and resubscribe sends nothing to the server. Sentiment events update the
 * stored figures. On disconnect, pending timers are dropped and every sentiment is marked
 * obsolete; on reconnect, every symbol with a count of at least one is subscribed again.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Sentiments;
using Common.Domain.Symbols.Quotes;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Sentiment
{
    [Export(InstanceKind.Single, typeof(ILiveSentimentRepository))]
    public class LiveSentimentRepository : ILiveSentimentRepository
    {
        /// <summary>
        /// Entries are added on first lookup or event and never removed, so the figures for a
        /// symbol survive unsubscription and reconnects.
        /// </summary>
        private readonly Dictionary<string, SymbolSentiment> _allSentiments = new Dictionary<string, SymbolSentiment>();

        private readonly ICIdMainConnectionManager _cidMainConnectionManager;
        private readonly IUnsubscribeTimerFactory _unsubscribeTimerFactory;
        /// <summary>
        /// Holds at most one timer per symbol. A symbol is here only while its count is zero and
        /// the server-side subscription has not yet been dropped.
        /// </summary>
        private readonly Dictionary<string, IUnsubscribeTimer<string>> _pendingUnsubscriptions = new Dictionary<string, IUnsubscribeTimer<string>>();
        /// <summary>
        /// Counts active subscribers per symbol. A value of zero stays in the map after the last
        /// Unsubscribe.
        /// </summary>
        private readonly Dictionary<string, int> _subscriptionCounters = new Dictionary<string, int>();

        public LiveSentimentRepository(ICIdMainConnectionManager cidMainConnectionManager, IUnsubscribeTimerFactory unsubscribeTimerFactory)
        {
            _cidMainConnectionManager = cidMainConnectionManager;
            _unsubscribeTimerFactory = unsubscribeTimerFactory;

            // Subscribing to the connection events here means readiness changes and sentiment
            // pushes are handled for the repository's whole lifetime.
            _cidMainConnectionManager.Ready += OnOnCidMainConnectionManagerReady;
            _cidMainConnectionManager.RegisterCallback<ProtoCHMarketSentimentEvent>(OnSentimentEvent);
            _cidMainConnectionManager.NotReady += OnOnCidMainConnectionManagerNotReady;
        }

        public ISymbolSentiment GetSentiment(string symbolName)
        {
            return GetOrCreateSentiment(symbolName); // we never remove statistic to be able to remember latest sentiment statistic for symbol even after unsunrcibe action
        }

        public void Subscribe(string symbolName)
        {
            // A missing key and a count of zero both count as the first subscriber.
            if (!_subscriptionCounters.TryGetValue(symbolName, out var subscriptionsCount) || subscriptionsCount == 0)
            {
                _subscriptionCounters[symbolName] = 1;

                // A pending timer means the server subscription is still live, so stopping the
                // timer and detaching its handler keeps it without a new request.
                if (_pendingUnsubscriptions.ContainsKey(symbolName))
                {
                    var timer = _pendingUnsubscriptions[symbolName];
                    timer.Tick -= OnUnsubscribeTimerTick;
                    timer.Stop();

                    _pendingUnsubscriptions.Remove(symbolName);
                    // Returning here skips the subscribe request, because the server never got the
                    // unsubscribe.
                    return;
                }

                // If the connection is not ready, only the counter is set; the Ready handler sends
                // the request later.
                if (_cidMainConnectionManager.IsReady)
                {
                    SendSubscribeRequest(symbolName);
                }
            }
            else
            {
                _subscriptionCounters[symbolName] += 1;
            }
        }

        public void Unsubscribe(string symbolName)
        {
            // The indexer throws if the symbol was never subscribed, so Unsubscribe must follow a
            // matching Subscribe.
            _subscriptionCounters[symbolName]--;
            // The pending check keeps a second timer from being created for a symbol that already
            // has one.
            if (_subscriptionCounters[symbolName] == 0 && !_pendingUnsubscriptions.ContainsKey(symbolName))
            {
                var unsubscribeTimer = _unsubscribeTimerFactory.Create(symbolName);
                unsubscribeTimer.Tick += OnUnsubscribeTimerTick;
                _pendingUnsubscriptions.Add(symbolName, unsubscribeTimer);
            }
        }

        private void OnOnCidMainConnectionManagerNotReady()
        {
            // Pending timers are dropped without sending unsubscribes, because the connection
            // cannot take requests. Their symbols stay at count zero, so the Ready handler will
            // not resubscribe them.
            ClearPendingUnsubscribptions();
            MarkStatementsAsObsolete();
        }

        private void MarkStatementsAsObsolete()
        {
            foreach (var sentiment in _allSentiments.Values)
            {
                sentiment.MarkAsObsolete();
            }
        }

        private void ClearPendingUnsubscribptions()
        {
            // The values are copied to an array before the timers are stopped, so stopping a timer
            // cannot disturb the enumeration of the dictionary.
            foreach (var timer in _pendingUnsubscriptions.Values.ToArray())
            {
                timer.Stop();
            }

            _pendingUnsubscriptions.Clear();
        }

        private void OnOnCidMainConnectionManagerReady()
        {
            // Only counts of at least one are resubscribed. Symbols left at zero have no
            // listeners, and their server subscription ended with the connection.
            foreach (var symbolName in _subscriptionCounters.Where(kvp => kvp.Value >= 1).Select(kvp => kvp.Key))
            {
                SendSubscribeRequest(symbolName);
            }
        }

        private void OnSentimentEvent(ProtoCHMarketSentimentEvent proto, string cmdId)
        {
            var symbolSentiment = GetOrCreateSentiment(proto.SymbolName);

            // BuySentiment is scaled to a percentage and the sell side is its complement. For
            // example, 0.62 gives a buy of 62 and a sell of 38.
            var buyPercentage = (decimal)proto.BuySentiment * 100;
            var sellPercentage = 100 - buyPercentage;

            symbolSentiment.Update(buyPercentage, sellPercentage);
        }

        private SymbolSentiment GetOrCreateSentiment(string symbolName)
        {
            // Creating the entry on demand lets an event for a symbol nobody has asked about yet
            // still be stored for later readers.
            if (!_allSentiments.TryGetValue(symbolName, out var symbolSentient))
            {
                symbolSentient = new SymbolSentiment();
                _allSentiments.Add(symbolName, symbolSentient);
            }

            return symbolSentient;
        }

        private void SendSubscribeRequest(string symbolName)
        {
            var marketSubscribeReq = new ProtoCHSubscribeMarketSentimentReq
            {
                SymbolName = symbolName
            };
            _cidMainConnectionManager.SendRequest(marketSubscribeReq);
        }

        private void SendUnsubscribeRequest(string symbolName)
        {
            var marketSubscribeReq = new ProtoCHUnsubscribeMarketSentimentReq()
            {
                SymbolName = symbolName
            };
            _cidMainConnectionManager.SendRequest(marketSubscribeReq);
        }

        /// <summary>
        /// Runs when a symbol's timer ticks after its count has dropped to zero. A Subscribe in the
        /// meantime would have removed the timer and its handler.
        /// </summary>
        private void OnUnsubscribeTimerTick(string symbolName)
        {
            // When the connection is down, no request is sent; the server subscription is already
            // gone with the connection.
            if (_cidMainConnectionManager.IsReady)
            {
                SendUnsubscribeRequest(symbolName);
            }

            // The entry is removed in either case, so a later Subscribe treats the symbol as fully
            // unsubscribed and sends a fresh request.
            _pendingUnsubscriptions.Remove(symbolName);
        }
    }
}
