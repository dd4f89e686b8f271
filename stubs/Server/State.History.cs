namespace Server
{
    /// <summary>A deal of an account's history: the opening or the closing fill of a position.</summary>
    public sealed record HistoryDeal(long DealId, long PositionId, long SymbolId, bool Buy, decimal Volume, DateTime Time,
        decimal Price, bool Closing, decimal EntryPrice, decimal Profit, decimal BalanceAfter, decimal QuoteToDeposit,
        long OffsetDealId);

    /// <summary>A balance change by deposit (positive) or withdrawal (negative), and the balance after it.</summary>
    public sealed record HistoryTransfer(long Id, DateTime Time, decimal Delta, decimal BalanceAfter, string Note);

    /// <summary>A bonus change and the bonus after it.</summary>
    public sealed record HistoryBonus(long Id, DateTime Time, decimal Delta, decimal BonusAfter, string Note);

    /// <summary>What an account did before now: deals, transfers, bonuses, and the balance it started with.</summary>
    public sealed class AccountHistory
    {
        public List<HistoryDeal> Deals { get; } = new();
        public List<HistoryTransfer> Transfers { get; } = new();
        public List<HistoryBonus> Bonuses { get; } = new();
        public decimal InitialBalance { get; set; }
        public int MoneyDigits { get; set; }
    }

    /// <summary>
    /// The accounts' history, built once per account from the data's past trades, transfers and bonuses: each past
    /// trade fills at the walk's prices of its open and close moments, its profit (converted to the account's currency
    /// at the close) and each transfer move the balance, which ends at the account's balance of the data; the balance
    /// before all of it is the initial balance. Deals made while the stand-in runs are added by <see cref="AddDeal"/>.
    /// </summary>
    public sealed partial class State
    {
        private readonly Dictionary<long, AccountHistory> _histories = new();

        /// <summary>Raised (outside the lock) when a deal or transfer is added to an account's history.</summary>
        public event Action<Account> HistoryChanged;

        /// <summary>A copy of the account's history as it is now (deals and transfers may be added meanwhile).</summary>
        public AccountHistory HistoryOf(Account account)
        {
            lock (_lock)
            {
                var live = LiveHistoryOf(account);
                var copy = new AccountHistory { InitialBalance = live.InitialBalance, MoneyDigits = live.MoneyDigits };
                copy.Deals.AddRange(live.Deals);
                copy.Transfers.AddRange(live.Transfers);
                copy.Bonuses.AddRange(live.Bonuses);
                return copy;
            }
        }

        private AccountHistory LiveHistoryOf(Account account)
        {
            if (!_histories.TryGetValue(account.Login, out var history))
            {
                history = BuildHistory(account);
                _histories[account.Login] = history;
            }
            return history;
        }

        /// <summary>Adds a deal made now (a fill of the trading server) to the account's history.</summary>
        public void AddDeal(Account account, HistoryDeal deal)
        {
            lock (_lock)
            {
                LiveHistoryOf(account).Deals.Add(deal);
            }
            HistoryChanged?.Invoke(account);
        }

        /// <summary>Adds a deposit or withdrawal made now to the account's history.</summary>
        public void AddTransfer(Account account, decimal delta, decimal balanceAfter, string note)
        {
            lock (_lock)
            {
                var history = LiveHistoryOf(account);
                history.Transfers.Add(new HistoryTransfer(account.Login * 1000 + history.Transfers.Count + 1,
                    DateTime.UtcNow, delta, balanceAfter, note));
            }
            HistoryChanged?.Invoke(account);
        }

        /// <summary>The rate that turns an amount of the asset into the account's currency at a moment (1 when no symbol links them).</summary>
        public decimal ConversionRate(string asset, string currency, DateTime time)
        {
            if (asset == currency)
            {
                return 1m;
            }
            var direct = Data.Symbols.FirstOrDefault(s => s.BaseAsset == asset && s.QuoteAsset == currency);
            if (direct != null)
            {
                return QuoteAt(direct.SymbolId, time).Bid;
            }
            var inverse = Data.Symbols.FirstOrDefault(s => s.BaseAsset == currency && s.QuoteAsset == asset);
            return inverse != null ? 1m / QuoteAt(inverse.SymbolId, time).Ask : 1m;
        }

        /// <summary>The rate that turns the deal's base asset into US dollars at the deal's moment.</summary>
        public decimal BaseToUsd(HistoryDeal deal) => ConversionRate(SymbolById(deal.SymbolId)?.BaseAsset, "USD", deal.Time);

        private AccountHistory BuildHistory(Account account)
        {
            var history = new AccountHistory { MoneyDigits = AssetNamed(account.Currency)?.Digits ?? 2 };
            var digits = history.MoneyDigits;
            var changes = new List<(DateTime Time, decimal Delta, Action<decimal> Record)>();
            var trades = Data.PastTrades.Where(t => t.Login == account.Login).OrderBy(t => t.Opened).ToList();
            for (var i = 0; i < trades.Count; i++)
            {
                var trade = trades[i];
                var symbol = SymbolByName(trade.Symbol);
                if (symbol == null)
                {
                    continue;
                }
                var buy = string.Equals(trade.Side, "buy", StringComparison.OrdinalIgnoreCase);
                var open = QuoteAt(symbol.SymbolId, trade.Opened);
                var close = QuoteAt(symbol.SymbolId, trade.Closed);
                var entry = buy ? open.Ask : open.Bid;
                var exit = buy ? close.Bid : close.Ask;
                var rate = ConversionRate(symbol.QuoteAsset, account.Currency, trade.Closed);
                var profit = Math.Round((exit - entry) * trade.Volume * (buy ? 1 : -1) * rate, digits);
                var openingId = account.Login * 1000 + 2 * i + 1;
                var positionId = account.Login * 1000 + i + 1;
                history.Deals.Add(new HistoryDeal(openingId, positionId, symbol.SymbolId, buy, trade.Volume, trade.Opened,
                    entry, false, 0, 0, 0, rate, 0));
                changes.Add((trade.Closed, profit, balance => history.Deals.Add(new HistoryDeal(openingId + 1, positionId,
                    symbol.SymbolId, !buy, trade.Volume, trade.Closed, exit, true, entry, profit, balance, rate, openingId))));
            }
            var transfers = Data.PastTransfers.Where(t => t.Login == account.Login).OrderBy(t => t.Time).ToList();
            for (var i = 0; i < transfers.Count; i++)
            {
                var transfer = transfers[i];
                var id = account.Login * 1000 + i + 1;
                changes.Add((transfer.Time, transfer.Amount,
                    balance => history.Transfers.Add(new HistoryTransfer(id, transfer.Time, transfer.Amount, balance, transfer.Note))));
            }
            var running = history.InitialBalance = account.Balance - changes.Sum(c => c.Delta);
            foreach (var change in changes.OrderBy(c => c.Time))
            {
                running += change.Delta;
                change.Record(running);
            }
            history.Deals.Sort((a, b) => a.Time.CompareTo(b.Time));
            var bonus = 0m;
            var bonuses = Data.PastBonuses.Where(b => b.Login == account.Login).OrderBy(b => b.Time).ToList();
            for (var i = 0; i < bonuses.Count; i++)
            {
                bonus += bonuses[i].Amount;
                history.Bonuses.Add(new HistoryBonus(account.Login * 1000 + i + 1, bonuses[i].Time, bonuses[i].Amount, bonus, bonuses[i].Note));
            }
            return history;
        }
    }
}

namespace Server
{
    /// <summary>An item of a user's events feed: what happened, when, on which account.</summary>
    public sealed record FeedItem(long Id, DateTime Time, long Login, Mobile.Protobuf.Blotter.ProtoBlotterItemType Type, object Payload);

    /// <summary>
    /// The users' events feeds (blotter), made from their accounts: each account's opening, its deposits and
    /// withdrawals, its closed positions; and each user's feed filter (none until the app sets one).
    /// </summary>
    public sealed partial class State
    {
        private readonly Dictionary<long, Mobile.Protobuf.Blotter.ProtoBlotterFilter> _feedFilters = new();

        public Mobile.Protobuf.Blotter.ProtoBlotterFilter FeedFilterOf(User user)
        {
            lock (_lock)
            {
                return _feedFilters.GetValueOrDefault(user.UserId);
            }
        }

        public void SetFeedFilter(User user, Mobile.Protobuf.Blotter.ProtoBlotterFilter filter)
        {
            lock (_lock)
            {
                _feedFilters[user.UserId] = filter;
            }
        }

        /// <summary>
        /// The user's feed, oldest first. An item's id is made from its time (milliseconds, then its place among items of
        /// the same moment), so it keeps its id for good and a later item has a larger id.
        /// </summary>
        public List<FeedItem> FeedOf(User user, Func<Account, AccountHistory, IEnumerable<(DateTime Time, Mobile.Protobuf.Blotter.ProtoBlotterItemType Type, object Payload)>> itemsOf,
            IEnumerable<(DateTime Time, Mobile.Protobuf.Blotter.ProtoBlotterItemType Type, object Payload)> userItems = null)
        {
            var raw = AccountsOf(user)
                .SelectMany(a => itemsOf(a, HistoryOf(a)).Select(i => (i.Time, Login: a.Login, i.Type, i.Payload)))
                .Concat((userItems ?? []).Select(i => (i.Time, Login: 0L, i.Type, i.Payload)))
                .OrderBy(i => i.Time).ThenBy(i => i.Login).ToList();
            return raw.GroupBy(i => Ms(i.Time))
                .SelectMany(moment => moment.Select((i, place) => new FeedItem(moment.Key * 100 + place, i.Time, i.Login, i.Type, i.Payload)))
                .ToList();
        }
    }
}
