/*
 * Routes trade requests to State, which returns a TradeOutcome. Its reply goes to this connection,
 * and State.Publish spreads its events. OnTradeEvent forwards those events to other connections of
 * the same login and skips them when this connection is the source. The first list or trade
 * request starts listening, and StopTrades ends it. Expected margins divide each volume by 100 and
 * scale the result by the currency's digits.
 */
using Core.Connection.Protobuf.Server.Common;

namespace Server
{
    /// <summary>
    /// Trading (see State.Orders.cs): new orders, closing positions, cancelling and amending orders, amending a position's
    /// protection, the list of positions and orders, the margin orders would take (State.Margin). A request's reply is
    /// its first execution event (or a ProtoOrderErrorEvent by the server's rules); the fills, margin changes and the
    /// trader's new balance follow as events, also to the account's other connections.
    /// </summary>
    public sealed partial class TradingConversation
    {
        private readonly object _tradesLock = new();
        private bool _tradesListening;

        private bool ServeOrders(object message, string id)
        {
            TradeOutcome outcome;
            switch (message)
            {
                case ProtoReadyTradesListReq:
                    ListenToTrades();
                    var list = new ProtoReadyTradesListRes();
                    list.Position.AddRange(State.ProtoPositionsOf(_account));
                    list.PendingOrder.AddRange(State.ProtoOrdersOf(_account));
                    Connection.Send(list, id);
                    return true;
                case ProtoNewOrderReq newOrder:
                    outcome = State.NewOrder(_account, newOrder);
                    break;
                case ProtoClosePositionReq close:
                    outcome = State.ClosePosition(_account, close);
                    break;
                case ProtoCancelOrderReq cancel:
                    outcome = State.CancelOrder(_account, cancel.OrderId);
                    break;
                case ProtoAmendOrderReq amend:
                    outcome = State.AmendOrder(_account, amend);
                    break;
                case ProtoAmendPositionStopLossTakeProfitReq amendPosition:
                    outcome = State.AmendPosition(_account, amendPosition);
                    break;
                case ProtoCalculateExpectedMarginReq expected:
                    var symbol = State.SymbolById(expected.SymbolId);
                    var quote = State.QuoteOf(expected.SymbolId);
                    var digits = State.AssetNamed(_account.Currency)?.Digits ?? 2;
                    var margins = new ProtoCalculateExpectedMarginRes { MoneyDigits = (uint)digits };
                    margins.Margin.AddRange(symbol == null ? [] : expected.Volume.Select(volume => new ProtoExpectedMargin
                    {
                        Volume = volume,
                        BuyMargin = Scaled(State.Margin(_account, symbol, volume / 100m, quote.Ask), digits),
                        SellMargin = Scaled(State.Margin(_account, symbol, volume / 100m, quote.Bid), digits)
                    }));
                    Connection.Send(margins, id);
                    return true;
                default:
                    return false;
            }
            ListenToTrades();
            Connection.Send(outcome.Reply, id);
            State.Publish(_account, outcome, this);
            return true;
        }

        private void ListenToTrades()
        {
            lock (_tradesLock)
            {
                if (_tradesListening)
                {
                    return;
                }
                _tradesListening = true;
            }
            State.TradeEvent += OnTradeEvent;
        }

        private void StopTrades()
        {
            lock (_tradesLock)
            {
                if (!_tradesListening)
                {
                    return;
                }
                _tradesListening = false;
            }
            State.TradeEvent -= OnTradeEvent;
        }

        private void OnTradeEvent(long login, object message, object source)
        {
            var account = _account;
            if (account == null || account.Login != login || ReferenceEquals(source, this))
            {
                return;
            }
            Connection.Send(message);
            if (message is ProtoExecutionEvent { Deal.ClosePositionDetail: not null })
            {
                Connection.Send(new ProtoTraderUpdatedEvent { Trader = Trader(account) });
            }
        }
    }
}
