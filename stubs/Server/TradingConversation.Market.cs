/*
 * For each subscribed symbol, keeps the ids of the depth quotes last sent, so that each SendDepth
 * deletes them and adds new ones numbered from one counter. Unknown symbol ids are dropped when
 * subscribing. The first subscription hooks State.QuoteChanged for this connection, and StopDepth
 * unhooks it and forgets all symbols.
 */
using Core.Connection.Protobuf.Server.Common;

namespace Server
{
    /// <summary>
    /// Market depth and the statement choice on the trading server. Depth: each subscribed symbol gets, at once and at
    /// every move of the walk, a ProtoDepthEvent with five bid and five ask levels built from the current quote (one
    /// pip apart, sizes growing with the distance from the price), the previous levels deleted. Statements:
    /// ProtoChangeSendOwnStatementReq keeps the account's choice and answers with ProtoTraderUpdatedEvent.
    /// </summary>
    public sealed partial class TradingConversation
    {
        private const int DepthLevels = 5;
        private readonly object _depthLock = new();
        private readonly Dictionary<long, List<ulong>> _depthQuoteIds = new();
        private ulong _lastDepthQuoteId;
        private bool _depthListening;

        private bool ServeMarket(object message, string id)
        {
            switch (message)
            {
                case ProtoSubscribeDepthQuotesReq subscribe:
                    var known = subscribe.SymbolId.Where(s => State.SymbolById(s) != null).ToArray();
                    lock (_depthLock)
                    {
                        foreach (var symbolId in known)
                        {
                            _depthQuoteIds.TryAdd(symbolId, new List<ulong>());
                        }
                    }
                    if (!_depthListening)
                    {
                        _depthListening = true;
                        State.QuoteChanged += OnDepthQuoteChanged;
                    }
                    foreach (var symbolId in known)
                    {
                        SendDepth(symbolId);
                    }
                    return true;
                case ProtoUnsubscribeDepthQuotesReq unsubscribe:
                    lock (_depthLock)
                    {
                        foreach (var symbolId in unsubscribe.SymbolId)
                        {
                            _depthQuoteIds.Remove(symbolId);
                        }
                    }
                    return true;
                case ProtoChangeSendOwnStatementReq statement:
                    State.SetSendsStatements(_account.Login, statement.SendOwnStatement);
                    Connection.Send(new ProtoTraderUpdatedEvent { Trader = Trader(_account) }, id);
                    return true;
                default:
                    return false;
            }
        }

        private void StopDepth()
        {
            State.QuoteChanged -= OnDepthQuoteChanged;
            lock (_depthLock)
            {
                _depthQuoteIds.Clear();
            }
        }

        private void OnDepthQuoteChanged(long symbolId, decimal bid, decimal ask)
        {
            bool subscribed;
            lock (_depthLock)
            {
                subscribed = _depthQuoteIds.ContainsKey(symbolId);
            }
            if (subscribed)
            {
                SendDepth(symbolId);
            }
        }

        private void SendDepth(long symbolId)
        {
            var symbol = State.SymbolById(symbolId);
            var quote = State.QuoteOf(symbolId);
            if (symbol == null || quote == null)
            {
                return;
            }
            var pip = (decimal)Math.Pow(10, -symbol.PipPosition);
            var depth = new ProtoDepthEvent { SymbolId = (ulong)symbolId };
            lock (_depthLock)
            {
                if (!_depthQuoteIds.TryGetValue(symbolId, out var ids))
                {
                    return;
                }
                depth.DeletedQuotes.AddRange(ids);
                ids.Clear();
                for (var level = 0; level < DepthLevels; level++)
                {
                    var size = (ulong)(symbol.LotSize * (level + 1));
                    var bidQuote = new ProtoDepthQuote { Id = ++_lastDepthQuoteId, Size = size, Bid = ToServerPrice(quote.Bid - level * pip) };
                    var askQuote = new ProtoDepthQuote { Id = ++_lastDepthQuoteId, Size = size, Ask = ToServerPrice(quote.Ask + level * pip) };
                    depth.NewQuotes.Add(bidQuote);
                    depth.NewQuotes.Add(askQuote);
                    ids.Add(bidQuote.Id);
                    ids.Add(askQuote.Id);
                }
            }
            Connection.Send(depth);
        }

        /// <summary>A price in the server's units (1/100000).</summary>
        private static ulong ToServerPrice(decimal price) => (ulong)decimal.Round(price * 100000m, 0);
    }
}
