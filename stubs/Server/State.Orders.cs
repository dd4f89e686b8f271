/*
 * Simulates the server's trading for each account: it keeps open positions and pending orders and
 * fills them at the prices of a simulated price walk, and each fill becomes a deal in the
 * account's history. Trade requests run under one lock and return a reply plus follow-up events,
 * and the caller sends these out through Publish. Once the first order arrives or the first
 * positions are listed, OnTradeQuoteChanged is subscribed to quote moves. From then on, each move
 * fills pending orders that were reached, expires orders past their date and closes positions at
 * their stop loss or take profit. Deals are recorded and messages raised only after the lock is
 * released.
 */
using Core.Connection.Protobuf.Server.Common;

namespace Server
{
    /// <summary>What a trade request got: the reply (an execution or order error event) and the events that follow it.</summary>
    public sealed class TradeOutcome
    {
        public object Reply { get; set; }
        public List<object> Events { get; } = new();
    }

    /// <summary>
    /// Trading: the accounts' open positions and pending orders, filled at the walk's prices. A market order fills at
    /// once (buy at the ask, sell at the bid) into a new position, or into the position it names (or, on a netted
    /// account, the symbol's position): the same side adds to it at the average price, the other side closes part or
    /// all of it (and reverses it with what is left), the closed part's profit moving the balance. Pending orders fill
    /// when the walk reaches their price, positions close at their stop loss or take profit, orders expire. Each fill is
    /// a deal of the account's history (<see cref="AddDeal"/>). The server's rules: volume within the symbol's
    /// minimum, maximum and step; stop loss and take profit on their sides of the price; margin within the free margin.
    /// Every message for an account's connections goes through <see cref="TradeEvent"/>.
    /// </summary>
    public sealed partial class State
    {
        private readonly object _tradeLock = new();
        private readonly List<OpenPosition> _positions = new();
        private readonly List<PendingOrder> _pendingOrders = new();
        private readonly Dictionary<long, long> _balanceVersions = new();
        private long _lastTradeId = 100_000_000;
        private bool _watchingTrades;
        private readonly HashSet<long> _seededLogins = new();

        /// <summary>Raised (outside the lock) with a message for the connections that have the account (login) open; the source connection is skipped when given.</summary>
        public event Action<long, object, object> TradeEvent;

        public long BalanceVersionOf(Account account)
        {
            lock (_tradeLock)
            {
                return _balanceVersions.GetValueOrDefault(account.Login, 1);
            }
        }

        /// <summary>Moves the account's balance; returns the new balance and its version.</summary>
        public (decimal Balance, long Version) ChangeBalance(Account account, decimal delta)
        {
            lock (_tradeLock)
            {
                account.Balance += delta;
                var version = _balanceVersions.GetValueOrDefault(account.Login, 1) + 1;
                _balanceVersions[account.Login] = version;
                return (account.Balance, version);
            }
        }

        public OpenPosition[] PositionsOf(Account account)
        {
            lock (_tradeLock)
            {
                return _positions.Where(p => p.Login == account.Login).ToArray();
            }
        }

        public PendingOrder[] PendingOrdersOf(Account account)
        {
            lock (_tradeLock)
            {
                return _pendingOrders.Where(o => o.Login == account.Login).ToArray();
            }
        }

        public ProtoPosition[] ProtoPositionsOf(Account account)
        {
            OpenDataTrades(account);
            lock (_tradeLock)
            {
                return _positions.Where(p => p.Login == account.Login).Select(p => ProtoOf(account, p)).ToArray();
            }
        }

        public ProtoOrder[] ProtoOrdersOf(Account account)
        {
            lock (_tradeLock)
            {
                return _pendingOrders.Where(o => o.Login == account.Login)
                    .Select(o => ProtoOf(account, o, ProtoOrderStatus.Accepted)).ToArray();
            }
        }

        /// <summary>Sends the outcome's events, and its reply to the account's other connections.</summary>
        public void Publish(Account account, TradeOutcome outcome, object source)
        {
            if (outcome.Reply != null)
            {
                TradeEvent?.Invoke(account.Login, outcome.Reply, source);
            }
            foreach (var message in outcome.Events)
            {
                TradeEvent?.Invoke(account.Login, message, null);
            }
        }

        public TradeOutcome NewOrder(Account account, ProtoNewOrderReq request)
        {
            WatchTrades();
            var deals = new List<HistoryDeal>();
            var outcome = new TradeOutcome();
            lock (_tradeLock)
            {
                var symbol = SymbolById(request.SymbolId);
                if (symbol == null)
                {
                    outcome.Reply = OrderError("SYMBOL_NOT_FOUND", $"No symbol {request.SymbolId}");
                    return outcome;
                }
                var volume = request.Volume / 100m;
                var volumeError = CheckVolume(symbol, volume);
                if (volumeError != null)
                {
                    outcome.Reply = OrderError("TRADING_BAD_VOLUME", volumeError);
                    return outcome;
                }
                var buy = request.TradeSide == ProtoTradeSide.Buy;
                var quote = QuoteOf(symbol.SymbolId);
                var now = DateTime.UtcNow;
                var target = TargetOf(account, symbol, request.ShouldSerializePositionId() ? request.PositionId : 0);
                if (request.ShouldSerializePositionId() && request.PositionId != 0 && target == null)
                {
                    outcome.Reply = OrderError("POSITION_NOT_FOUND", $"No position {request.PositionId}");
                    return outcome;
                }
                var order = new PendingOrder
                {
                    OrderId = ++_lastTradeId, Login = account.Login, SymbolId = symbol.SymbolId, Buy = buy,
                    Type = request.OrderType, Volume = volume, Label = request.Label, Comment = request.Comment,
                    Channel = request.Channel, PositionId = target?.PositionId ?? 0, Created = now, Updated = now,
                    TrailingStopLoss = request.TrailingStopLoss, GuaranteedStopLoss = request.GuaranteedStopLoss,
                    StopLoss = request.ShouldSerializeStopLoss() ? (decimal)request.StopLoss : null,
                    TakeProfit = request.ShouldSerializeTakeProfit() ? (decimal)request.TakeProfit : null,
                    RelativeStopLoss = request.ShouldSerializeRelativeStopLoss() ? request.RelativeStopLoss : null,
                    RelativeTakeProfit = request.ShouldSerializeRelativeTakeProfit() ? request.RelativeTakeProfit : null,
                    SlippageInPoints = request.SlippageInPoints,
                    Expiration = request.ShouldSerializeExpirationTimestamp() && request.ExpirationTimestamp > 0
                        ? DateTime.UnixEpoch.AddMilliseconds(request.ExpirationTimestamp) : null
                };
                switch (request.OrderType)
                {
                    case ProtoOrderType.Market:
                    case ProtoOrderType.MarketRange:
                    {
                        var price = buy ? quote.Ask : quote.Bid;
                        var stopsError = CheckStops(buy, price, order.StopLoss, order.TakeProfit);
                        var marginError = stopsError == null ? CheckMargin(account, symbol, buy, volume, price, target) : null;
                        if (stopsError != null || marginError != null)
                        {
                            outcome.Reply = stopsError != null
                                ? OrderError("TRADING_BAD_STOPS", stopsError)
                                : OrderError("NOT_ENOUGH_MONEY", marginError);
                            return outcome;
                        }
                        var opening = target ?? new OpenPosition { PositionId = ++_lastTradeId, Login = account.Login, SymbolId = symbol.SymbolId, Buy = buy, Volume = volume, Opened = now, Updated = now };
                        var accepted = Execution(ProtoExecutionType.OrderAccepted, account, order, ProtoOrderStatus.Accepted, opening, null);
                        order.PositionId = accepted.Position.PositionId;
                        outcome.Reply = accepted;
                        if (request.OrderType == ProtoOrderType.MarketRange && request.ShouldSerializeBaseSlippagePrice()
                            && Math.Abs(price - (decimal)request.BaseSlippagePrice) > request.SlippageInPoints * Point(symbol))
                        {
                            var cancelled = Execution(ProtoExecutionType.OrderCancelled, account, order, ProtoOrderStatus.Cancelled, opening, null);
                            cancelled.ErrorCode = "TRADING_BAD_PRICES";
                            cancelled.Order.ExecutedVolume = 0;
                            outcome.Events.Add(cancelled);
                            return outcome;
                        }
                        outcome.Events.AddRange(Fill(account, symbol, order, price, now, buy ? ProtoDealType.Buy : ProtoDealType.Sell, deals, accepted.Position.PositionId));
                        break;
                    }
                    case ProtoOrderType.Limit:
                    case ProtoOrderType.Stop:
                    case ProtoOrderType.StopLimit:
                    {
                        order.Price = (decimal)(request.OrderType == ProtoOrderType.Limit ? request.LimitPrice : request.StopPrice);
                        if (order.Price <= 0)
                        {
                            outcome.Reply = OrderError("TRADING_BAD_PRICES", "The order has no price");
                            return outcome;
                        }
                        var stopsError = CheckStops(buy, order.Price, order.StopLoss, order.TakeProfit);
                        if (stopsError != null)
                        {
                            outcome.Reply = OrderError("TRADING_BAD_STOPS", stopsError);
                            return outcome;
                        }
                        if (order.Expiration != null && order.Expiration <= now)
                        {
                            outcome.Reply = OrderError("TRADING_BAD_EXPIRATION_DATE", "The expiration is in the past");
                            return outcome;
                        }
                        _pendingOrders.Add(order);
                        outcome.Reply = Execution(ProtoExecutionType.OrderAccepted, account, order, ProtoOrderStatus.Accepted, null, null);
                        break;
                    }
                    default:
                        outcome.Reply = OrderError("ORDER_TYPE_NOT_ALLOWED", $"{request.OrderType} orders are not taken");
                        return outcome;
                }
            }
            Record(account, deals);
            return outcome;
        }

        public TradeOutcome ClosePosition(Account account, ProtoClosePositionReq request)
        {
            var deals = new List<HistoryDeal>();
            var outcome = new TradeOutcome();
            lock (_tradeLock)
            {
                var position = _positions.FirstOrDefault(p => p.Login == account.Login && p.PositionId == request.PositionId);
                if (position == null)
                {
                    outcome.Reply = OrderError("POSITION_NOT_FOUND", $"No position {request.PositionId}");
                    return outcome;
                }
                var symbol = SymbolById(position.SymbolId);
                // A missing or zero volume closes the whole position in this stub, whereas in the
                // cTrader Open API the close request's volume is a required field.
                var volume = request.ShouldSerializeVolume() && request.Volume > 0 ? request.Volume / 100m : position.Volume;
                if (volume > position.Volume || volume <= 0 || (volume < position.Volume && CheckVolume(symbol, volume) != null))
                {
                    outcome.Reply = OrderError("TRADING_BAD_VOLUME", $"Cannot close {volume} of {position.Volume}");
                    return outcome;
                }
                var now = DateTime.UtcNow;
                var quote = QuoteOf(symbol.SymbolId);
                var order = new PendingOrder
                {
                    OrderId = ++_lastTradeId, Login = account.Login, SymbolId = symbol.SymbolId, Buy = !position.Buy,
                    Type = ProtoOrderType.Market, Volume = volume, PositionId = position.PositionId, Channel = request.Channel,
                    Created = now, Updated = now
                };
                outcome.Reply = Execution(ProtoExecutionType.OrderAccepted, account, order, ProtoOrderStatus.Accepted, position, null, closing: true);
                outcome.Events.AddRange(Fill(account, symbol, order, position.Buy ? quote.Bid : quote.Ask, now,
                    position.Buy ? ProtoDealType.Sell : ProtoDealType.Buy, deals, position.PositionId, closing: true));
            }
            Record(account, deals);
            return outcome;
        }

        public TradeOutcome CancelOrder(Account account, long orderId)
        {
            var outcome = new TradeOutcome();
            lock (_tradeLock)
            {
                var order = _pendingOrders.FirstOrDefault(o => o.Login == account.Login && o.OrderId == orderId);
                if (order == null)
                {
                    outcome.Reply = OrderError("ORDER_NOT_FOUND", $"No order {orderId}");
                    return outcome;
                }
                _pendingOrders.Remove(order);
                order.Updated = DateTime.UtcNow;
                outcome.Reply = Execution(ProtoExecutionType.OrderCancelled, account, order, ProtoOrderStatus.Cancelled, null, null);
            }
            return outcome;
        }

        public TradeOutcome AmendOrder(Account account, ProtoAmendOrderReq request)
        {
            var outcome = new TradeOutcome();
            lock (_tradeLock)
            {
                var order = _pendingOrders.FirstOrDefault(o => o.Login == account.Login && o.OrderId == request.OrderId);
                if (order == null)
                {
                    outcome.Reply = OrderError("ORDER_NOT_FOUND", $"No order {request.OrderId}");
                    return outcome;
                }
                var symbol = SymbolById(order.SymbolId);
                var volume = request.ShouldSerializeVolume() && request.Volume > 0 ? request.Volume / 100m : order.Volume;
                var volumeError = CheckVolume(symbol, volume);
                if (volumeError != null)
                {
                    outcome.Reply = OrderError("TRADING_BAD_VOLUME", volumeError);
                    return outcome;
                }
                var price = order.Type == ProtoOrderType.Limit
                    ? request.ShouldSerializeLimitPrice() ? (decimal)request.LimitPrice : order.Price
                    : request.ShouldSerializeStopPrice() ? (decimal)request.StopPrice : order.Price;
                decimal? stopLoss = request.ShouldSerializeStopLoss() ? (decimal)request.StopLoss : null;
                decimal? takeProfit = request.ShouldSerializeTakeProfit() ? (decimal)request.TakeProfit : null;
                var stopsError = CheckStops(order.Buy, price, stopLoss, takeProfit);
                if (stopsError != null)
                {
                    outcome.Reply = OrderError("TRADING_BAD_STOPS", stopsError);
                    return outcome;
                }
                order.Volume = volume;
                order.Price = price;
                order.StopLoss = stopLoss;
                order.TakeProfit = takeProfit;
                order.RelativeStopLoss = request.ShouldSerializeRelativeStopLoss() ? request.RelativeStopLoss : null;
                order.RelativeTakeProfit = request.ShouldSerializeRelativeTakeProfit() ? request.RelativeTakeProfit : null;
                order.TrailingStopLoss = request.TrailingStopLoss;
                order.GuaranteedStopLoss = request.GuaranteedStopLoss;
                order.Expiration = request.ShouldSerializeExpirationTimestamp() && request.ExpirationTimestamp > 0
                    ? DateTime.UnixEpoch.AddMilliseconds(request.ExpirationTimestamp) : null;
                if (request.ShouldSerializeSlippageInPoints())
                {
                    order.SlippageInPoints = request.SlippageInPoints;
                }
                order.Updated = DateTime.UtcNow;
                outcome.Reply = Execution(ProtoExecutionType.OrderReplaced, account, order, ProtoOrderStatus.Accepted, null, null);
            }
            return outcome;
        }

        public TradeOutcome AmendPosition(Account account, ProtoAmendPositionStopLossTakeProfitReq request)
        {
            var outcome = new TradeOutcome();
            lock (_tradeLock)
            {
                var position = _positions.FirstOrDefault(p => p.Login == account.Login && p.PositionId == request.PositionId);
                if (position == null)
                {
                    outcome.Reply = OrderError("POSITION_NOT_FOUND", $"No position {request.PositionId}");
                    return outcome;
                }
                var quote = QuoteOf(position.SymbolId);
                decimal? stopLoss = request.ShouldSerializeStopLoss() ? (decimal)request.StopLoss : null;
                decimal? takeProfit = request.ShouldSerializeTakeProfit() ? (decimal)request.TakeProfit : null;
                var stopsError = CheckStops(position.Buy, position.Buy ? quote.Bid : quote.Ask, stopLoss, takeProfit);
                if (stopsError != null)
                {
                    outcome.Reply = OrderError("TRADING_BAD_STOPS", stopsError, position.PositionId);
                    return outcome;
                }
                position.StopLoss = stopLoss;
                position.TakeProfit = takeProfit;
                // The trailing flag is only stored and echoed back: the stop loss is never moved
                // as the price runs, unlike the real server, which trails it.
                position.TrailingStopLoss = request.TrailingStopLoss && stopLoss != null;
                position.GuaranteedStopLoss = request.GuaranteedStopLoss;
                position.Updated = DateTime.UtcNow;
                var order = new PendingOrder
                {
                    OrderId = ++_lastTradeId, Login = account.Login, SymbolId = position.SymbolId, Buy = !position.Buy,
                    Type = ProtoOrderType.Closed, Volume = position.Volume, PositionId = position.PositionId,
                    StopLoss = stopLoss, TakeProfit = takeProfit, Created = position.Updated, Updated = position.Updated
                };
                outcome.Reply = Execution(ProtoExecutionType.OrderReplaced, account, order, ProtoOrderStatus.Accepted, position, null, closing: true);
            }
            return outcome;
        }

        /// <summary>Margin the account's positions hold, and its equity now (balance and the positions' profit).</summary>
        public (decimal UsedMargin, decimal Equity) MarginOf(Account account)
        {
            lock (_tradeLock)
            {
                var mine = _positions.Where(p => p.Login == account.Login).ToList();
                return (mine.Sum(p => p.UsedMargin), account.Balance + mine.Sum(p => OpenProfit(account, p)));
            }
        }

        /// <summary>Opens the account's positions of the data (once): each a deal at the walk's price of its moment.</summary>
        private void OpenDataTrades(Account account)
        {
            var deals = new List<HistoryDeal>();
            lock (_tradeLock)
            {
                if (!_seededLogins.Add(account.Login))
                {
                    return;
                }
                foreach (var trade in Data.OpenTrades.Where(t => t.Login == account.Login))
                {
                    var symbol = SymbolByName(trade.Symbol);
                    if (symbol == null)
                    {
                        continue;
                    }
                    var buy = string.Equals(trade.Side, "buy", StringComparison.OrdinalIgnoreCase);
                    var quote = QuoteAt(symbol.SymbolId, trade.Opened);
                    var order = new PendingOrder
                    {
                        OrderId = ++_lastTradeId, Login = account.Login, SymbolId = symbol.SymbolId, Buy = buy,
                        Type = ProtoOrderType.Market, Volume = trade.Volume, Created = trade.Opened, Updated = trade.Opened
                    };
                    Fill(account, symbol, order, buy ? quote.Ask : quote.Bid, trade.Opened, buy ? ProtoDealType.Buy : ProtoDealType.Sell, deals, ++_lastTradeId);
                }
            }
            Record(account, deals);
            WatchTrades();
        }

        private void WatchTrades()
        {
            lock (_tradeLock)
            {
                if (_watchingTrades)
                {
                    return;
                }
                _watchingTrades = true;
            }
            QuoteChanged += OnTradeQuoteChanged;
        }

        /// <summary>Each move of the walk: pending orders reached fill, orders past their expiration expire, positions reaching their protection close.</summary>
        private void OnTradeQuoteChanged(long symbolId, decimal bid, decimal ask)
        {
            var published = new List<(Account, TradeOutcome, List<HistoryDeal>)>();
            lock (_tradeLock)
            {
                var symbol = SymbolById(symbolId);
                var now = DateTime.UtcNow;
                foreach (var order in _pendingOrders.Where(o => o.SymbolId == symbolId).ToList())
                {
                    var account = FindAccountByLogin(order.Login);
                    var outcome = new TradeOutcome();
                    var deals = new List<HistoryDeal>();
                    // Expiry is checked only here, so an order expires only when a quote of its
                    // own symbol moves after its expiration time, not at that time as on the real
                    // server.
                    if (order.Expiration != null && order.Expiration <= now)
                    {
                        _pendingOrders.Remove(order);
                        order.Updated = now;
                        outcome.Events.Add(Execution(ProtoExecutionType.OrderExpired, account, order, ProtoOrderStatus.Cancelled, null, null));
                    }
                    else if (Reached(order, bid, ask))
                    {
                        _pendingOrders.Remove(order);
                        var price = order.Buy ? ask : bid;
                        var target = TargetOf(account, symbol, order.PositionId);
                        var positionId = target?.PositionId ?? ++_lastTradeId;
                        order.PositionId = positionId;
                        order.Updated = now;
                        if (CheckMargin(account, symbol, order.Buy, order.Volume, price, target) is { } marginError)
                        {
                            var rejected = Execution(ProtoExecutionType.OrderRejected, account, order, ProtoOrderStatus.Cancelled, null, null);
                            rejected.ErrorCode = "NOT_ENOUGH_MONEY";
                            outcome.Events.Add(rejected);
                        }
                        else
                        {
                            outcome.Events.AddRange(Fill(account, symbol, order, price, now, order.Buy ? ProtoDealType.Buy : ProtoDealType.Sell, deals, positionId));
                        }
                    }
                    if (outcome.Events.Count > 0)
                    {
                        published.Add((account, outcome, deals));
                    }
                }
                foreach (var position in _positions.Where(p => p.SymbolId == symbolId).ToList())
                {
                    var price = position.Buy ? bid : ask;
                    var sign = position.Buy ? 1 : -1;
                    ProtoDealType? hit = position.StopLoss is { } sl && (price - sl) * sign <= 0 ? ProtoDealType.Stoploss
                        : position.TakeProfit is { } tp && (price - tp) * sign >= 0 ? ProtoDealType.Takeprofit
                        : null;
                    if (hit == null)
                    {
                        continue;
                    }
                    var account = FindAccountByLogin(position.Login);
                    var order = new PendingOrder
                    {
                        OrderId = ++_lastTradeId, Login = account.Login, SymbolId = symbolId, Buy = !position.Buy,
                        Type = ProtoOrderType.Closed, Volume = position.Volume, PositionId = position.PositionId,
                        Created = now, Updated = now
                    };
                    var outcome = new TradeOutcome();
                    var deals = new List<HistoryDeal>();
                    outcome.Events.AddRange(Fill(account, symbol, order, price, now, hit.Value, deals, position.PositionId, closing: true));
                    published.Add((account, outcome, deals));
                }
            }
            foreach (var (account, outcome, deals) in published)
            {
                Record(account, deals);
                Publish(account, outcome, null);
            }
        }

        /// <summary>
        /// A stop-limit order fills at the market price once its stop price is reached, as a plain
        /// stop order does; the real server instead turns it into a limit order bounded by the
        /// slippage around the stop price.
        /// </summary>
        private static bool Reached(PendingOrder order, decimal bid, decimal ask) => order.Type switch
        {
            ProtoOrderType.Limit => order.Buy ? ask <= order.Price : bid >= order.Price,
            _ => order.Buy ? ask >= order.Price : bid <= order.Price
        };

        /// <summary>
        /// Fills the order at the price into the position it names (or a new one with that id): the same side adds, the
        /// other side closes (and reverses with what is left). Returns the filled event and the margin change.
        /// </summary>
        private List<object> Fill(Account account, Symbol symbol, PendingOrder order, decimal price, DateTime now,
            ProtoDealType dealType, List<HistoryDeal> deals, long positionId, bool closing = false)
        {
            var digits = MoneyDigitsOf(account);
            var position = _positions.FirstOrDefault(p => p.PositionId == positionId);
            var rate = ConversionRate(symbol.QuoteAsset, account.Currency, now);
            var dealId = ++_lastTradeId;
            ProtoClosePositionDetail closed = null;
            if (position == null)
            {
                position = new OpenPosition
                {
                    PositionId = positionId, Login = account.Login, SymbolId = symbol.SymbolId, Buy = order.Buy,
                    Volume = order.Volume, EntryPrice = price, Opened = now, Label = order.Label, Comment = order.Comment,
                    Channel = order.Channel, OpeningDealId = dealId, TrailingStopLoss = order.TrailingStopLoss,
                    GuaranteedStopLoss = order.GuaranteedStopLoss,
                    StopLoss = order.StopLoss ?? (order.RelativeStopLoss is { } rsl ? Math.Round(price - (order.Buy ? 1 : -1) * rsl / 100000m, symbol.Digits) : null),
                    TakeProfit = order.TakeProfit ?? (order.RelativeTakeProfit is { } rtp ? Math.Round(price + (order.Buy ? 1 : -1) * rtp / 100000m, symbol.Digits) : null)
                };
                _positions.Add(position);
                deals.Add(new HistoryDeal(dealId, positionId, symbol.SymbolId, order.Buy, order.Volume, now, price, false, 0, 0, 0, rate, 0));
            }
            else if (position.Buy == order.Buy)
            {
                var volume = position.Volume + order.Volume;
                position.EntryPrice = Math.Round((position.EntryPrice * position.Volume + price * order.Volume) / volume, symbol.Digits + 1);
                position.Volume = volume;
                deals.Add(new HistoryDeal(dealId, positionId, symbol.SymbolId, order.Buy, order.Volume, now, price, false, 0, 0, 0, rate, 0));
            }
            else
            {
                var closedVolume = Math.Min(order.Volume, position.Volume);
                var profit = Math.Round((price - position.EntryPrice) * closedVolume * (position.Buy ? 1 : -1) * rate, digits);
                var (balance, version) = ChangeBalance(account, profit);
                closed = new ProtoClosePositionDetail
                {
                    EntryPrice = (double)position.EntryPrice, Profit = Scaled(profit, digits), Swap = 0, Commission = 0,
                    Balance = Scaled(balance, digits), BalanceVersion = version, ClosedVolume = (long)(closedVolume * 100),
                    QuoteToDepositConversionRate = (double)rate, NetProfit = Scaled(profit, digits), MoneyDigits = (uint)digits,
                    OffsetDealTimestamp = Ms(position.Opened)
                };
                if (position.StopLoss is { } sl) closed.StopLoss = (double)sl;
                if (position.TakeProfit is { } tp) closed.TakeProfit = (double)tp;
                deals.Add(new HistoryDeal(dealId, positionId, symbol.SymbolId, order.Buy, closedVolume, now, price, true,
                    position.EntryPrice, profit, balance, rate, position.OpeningDealId));
                var left = order.Volume - closedVolume;
                position.Volume -= closedVolume;
                if (position.Volume == 0 && left > 0)
                {
                    position.Buy = order.Buy;
                    position.Volume = left;
                    position.EntryPrice = price;
                    position.StopLoss = null;
                    position.TakeProfit = null;
                    position.OpeningDealId = dealId;
                    position.Opened = now;
                }
            }
            position.Updated = now;
            position.UsedMargin = position.Volume == 0 ? 0 : Margin(account, symbol, position.Volume, position.EntryPrice);
            if (position.Volume == 0)
            {
                _positions.Remove(position);
            }
            order.PositionId = positionId;
            var filled = Execution(ProtoExecutionType.OrderFilled, account, order, ProtoOrderStatus.Created, position, null, closing);
            filled.Order.ExecutionPrice = (double)price;
            filled.Order.ExecutedVolume = (long)(order.Volume * 100);
            filled.Deal = new ProtoDeal
            {
                DealId = dealId, OrderId = order.OrderId, PositionId = positionId, Volume = (long)(order.Volume * 100),
                FilledVolume = (long)(order.Volume * 100), SymbolId = symbol.SymbolId, CreateTimestamp = Ms(order.Created),
                ExecutionTimestamp = Ms(now), UtcLastUpdateTimestamp = Ms(now), ExecutionPrice = (double)price,
                TradeSide = order.Buy ? ProtoTradeSide.Buy : ProtoTradeSide.Sell, DealStatus = ProtoDealStatus.Filled,
                DealType = dealType, Commission = 0, BaseToUsdConversionRate = (double)ConversionRate(symbol.BaseAsset, "USD", now), MoneyDigits = (uint)digits,
                ClosePositionDetail = closed, LotSize = symbol.LotSize * 100, Label = order.Label ?? "", Comment = order.Comment ?? "",
                Channel = order.Channel ?? ""
            };
            var events = new List<object> { filled };
            if (position.Volume > 0)
            {
                events.Add(new ProtoMarginChangedEvent
                {
                    PositionId = (ulong)positionId, UsedMargin = Scaled(position.UsedMargin, digits), MoneyDigits = (uint)digits
                });
            }
            return events;
        }

        private ProtoExecutionEvent Execution(ProtoExecutionType type, Account account, PendingOrder order, ProtoOrderStatus status,
            OpenPosition position, ProtoDeal deal, bool closing = false)
        {
            var execution = new ProtoExecutionEvent
            {
                ExecutionType = type,
                Order = ProtoOf(account, order, status),
                Position = position == null ? null : ProtoOf(account, position),
                Deal = deal,
                IsServerEvent = false
            };
            if (closing)
            {
                execution.Order.ClosingOrder = true;
            }
            return execution;
        }

        private ProtoOrder ProtoOf(Account account, PendingOrder order, ProtoOrderStatus status)
        {
            var proto = new ProtoOrder
            {
                OrderId = order.OrderId,
                TradeData = new ProtoTradeData
                {
                    SymbolId = order.SymbolId, Volume = (long)(order.Volume * 100), TradeSide = order.Buy ? ProtoTradeSide.Buy : ProtoTradeSide.Sell,
                    OpenTimestamp = Ms(order.Created), Label = order.Label ?? "", Comment = order.Comment ?? "",
                    Channel = order.Channel ?? "", GuaranteedStopLoss = order.GuaranteedStopLoss
                },
                OrderType = order.Type,
                OrderStatus = status,
                UtcLastUpdateTimestamp = Ms(order.Updated),
                TimeInForce = order.Expiration != null ? ProtoTimeInForce.GoodTillDate
                    : order.Type is ProtoOrderType.Market or ProtoOrderType.MarketRange or ProtoOrderType.Closed ? ProtoTimeInForce.ImmediateOrCancel
                    : ProtoTimeInForce.GoodTillCancel,
                MoneyDigits = (uint)MoneyDigitsOf(account)
            };
            if (order.PositionId != 0) proto.PositionId = order.PositionId;
            if (order.Expiration is { } expiration) proto.ExpirationTimestamp = Ms(expiration);
            if (order.StopLoss is { } sl) proto.StopLoss = (double)sl;
            if (order.TakeProfit is { } tp) proto.TakeProfit = (double)tp;
            if (order.RelativeStopLoss is { } rsl) proto.RelativeStopLoss = rsl;
            if (order.RelativeTakeProfit is { } rtp) proto.RelativeTakeProfit = rtp;
            if (order.TrailingStopLoss) proto.TrailingStopLoss = true;
            if (order.Type == ProtoOrderType.Limit) proto.LimitPrice = (double)order.Price;
            if (order.Type is ProtoOrderType.Stop or ProtoOrderType.StopLimit && order.Price > 0) proto.StopPrice = (double)order.Price;
            if (order.Type == ProtoOrderType.StopLimit) proto.SlippageInPoints = order.SlippageInPoints;
            return proto;
        }

        private ProtoPosition ProtoOf(Account account, OpenPosition position)
        {
            var digits = MoneyDigitsOf(account);
            var symbol = SymbolById(position.SymbolId);
            var proto = new ProtoPosition
            {
                PositionId = position.PositionId,
                TradeData = new ProtoTradeData
                {
                    SymbolId = position.SymbolId, Volume = (long)(position.Volume * 100),
                    TradeSide = position.Buy ? ProtoTradeSide.Buy : ProtoTradeSide.Sell, OpenTimestamp = Ms(position.Opened),
                    Label = position.Label ?? "", Comment = position.Comment ?? "", Channel = position.Channel ?? "",
                    LotSize = (symbol?.LotSize ?? 100000) * 100, GuaranteedStopLoss = position.GuaranteedStopLoss
                },
                PositionStatus = position.Volume > 0 ? ProtoPositionStatus.Opened : ProtoPositionStatus.Closed,
                Swap = 0,
                Commission = 0,
                UsedMargin = Scaled(position.UsedMargin, digits),
                MarginRate = 1,
                UtcLastUpdateTimestamp = Ms(position.Updated),
                MoneyDigits = (uint)digits
            };
            if (position.EntryPrice > 0 && position.OpeningDealId != 0) proto.Price = (double)position.EntryPrice;
            if (position.Volume == 0) proto.TradeData.CloseTimestamp = Ms(position.Updated);
            if (position.StopLoss is { } sl) proto.StopLoss = (double)sl;
            if (position.TakeProfit is { } tp) proto.TakeProfit = (double)tp;
            if (position.TrailingStopLoss) proto.TrailingStopLoss = true;
            return proto;
        }

        /// <summary>The position an order goes into: the one it names, or on a netted account the symbol's position.</summary>
        private OpenPosition TargetOf(Account account, Symbol symbol, long positionId)
        {
            if (positionId != 0)
            {
                return _positions.FirstOrDefault(p => p.Login == account.Login && p.PositionId == positionId);
            }
            return account.AccountType == "netted"
                ? _positions.FirstOrDefault(p => p.Login == account.Login && p.SymbolId == symbol.SymbolId)
                : null;
        }

        private static string CheckVolume(Symbol symbol, decimal volume)
        {
            if (volume < symbol.MinVolume)
            {
                return $"The volume {volume} is under the minimum {symbol.MinVolume} of {symbol.Name}";
            }
            if (volume > symbol.MaxVolume)
            {
                return $"The volume {volume} is over the maximum {symbol.MaxVolume} of {symbol.Name}";
            }
            return symbol.StepVolume > 0 && volume % symbol.StepVolume != 0
                ? $"The volume {volume} is not a multiple of {symbol.StepVolume}"
                : null;
        }

        /// <summary>A buy's stop loss goes under the price and its take profit over it; a sell's the other way round.</summary>
        private static string CheckStops(bool buy, decimal price, decimal? stopLoss, decimal? takeProfit)
        {
            var sign = buy ? 1 : -1;
            if (stopLoss is { } sl && (price - sl) * sign <= 0)
            {
                return $"The stop loss {sl} is on the wrong side of {price}";
            }
            return takeProfit is { } tp && (tp - price) * sign <= 0 ? $"The take profit {tp} is on the wrong side of {price}" : null;
        }

        private string CheckMargin(Account account, Symbol symbol, bool buy, decimal volume, decimal price, OpenPosition target)
        {
            if (target != null && target.Buy != buy && volume <= target.Volume)
            {
                return null;
            }
            var mine = _positions.Where(p => p.Login == account.Login).ToList();
            var free = account.Balance + mine.Sum(p => OpenProfit(account, p)) - mine.Sum(p => p.UsedMargin);
            var needed = Margin(account, symbol, volume, price);
            return needed > free ? $"The order needs {needed:0.##} {account.Currency} of margin, {free:0.##} is free" : null;
        }

        /// <summary>
        /// The margin a volume of the symbol takes at the price: volume x price (in the account's currency) / leverage; the
        /// volume itself / leverage when the base asset is the account's currency.
        /// </summary>
        public decimal Margin(Account account, Symbol symbol, decimal volume, decimal price) =>
            Math.Round((symbol.BaseAsset == account.Currency ? volume : volume * price * ConversionRate(symbol.QuoteAsset, account.Currency, DateTime.UtcNow))
                / Math.Max(1, account.Leverage), MoneyDigitsOf(account));

        private decimal OpenProfit(Account account, OpenPosition position)
        {
            var symbol = SymbolById(position.SymbolId);
            var quote = QuoteOf(position.SymbolId);
            var price = position.Buy ? quote.Bid : quote.Ask;
            return (price - position.EntryPrice) * position.Volume * (position.Buy ? 1 : -1)
                   * ConversionRate(symbol.QuoteAsset, account.Currency, DateTime.UtcNow);
        }

        private void Record(Account account, List<HistoryDeal> deals)
        {
            foreach (var deal in deals)
            {
                AddDeal(account, deal);
            }
        }

        private static ProtoOrderErrorEvent OrderError(string code, string description, long positionId = 0)
        {
            var error = new ProtoOrderErrorEvent { ErrorCode = code, Description = description };
            if (positionId != 0)
            {
                error.PositionId = positionId;
            }
            return error;
        }

        private int MoneyDigitsOf(Account account) => AssetNamed(account.Currency)?.Digits ?? 2;

        private static decimal Point(Symbol symbol) => (decimal)Math.Pow(10, -symbol.Digits);

        private static long Ms(DateTime time) =>
            new DateTimeOffset(DateTime.SpecifyKind(time, DateTimeKind.Utc)).ToUnixTimeMilliseconds();

        private static long Scaled(decimal amount, int digits) =>
            (long)decimal.Round(amount * (decimal)Math.Pow(10, digits), 0, MidpointRounding.AwayFromZero);
    }
}
