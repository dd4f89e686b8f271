/*
 * Answers the three blotter requests and returns true for them even when SignedIn fails, in which
 * case no reply is sent; any other message returns false. A list request rebuilds the whole feed
 * through State.FeedOf, which gets per-account items from FeedItemsOf plus analysis and calendar
 * items for the stored filter. It then keeps only ids below FromIdExlusive when that field is set,
 * drops items Passes rejects, sorts by descending id and takes Number items, so a negative Number
 * gives an empty page. OnHistoryChanged pushes only the newest item for the changed account's
 * login, and skips this when _copy is set or the account belongs to another user. ToProto
 * serializes each payload into ItemPayload bytes.
 */
using Core.Connection.Protobuf.Server.Common;
using Mobile.Protobuf.Blotter;

namespace Server
{
    /// <summary>
    /// The events feed (blotter): the signed-in user's items, newest first, a page at a time (Number items
    /// older than FromIdExlusive), without the types and accounts the user's filter leaves out; the filter itself.
    /// Items come from the user's accounts (<see cref="State.FeedOf"/>): opened, deposits and withdrawals, closed positions;
    /// and the analyses of the symbols the user follows in the filter (Trading Central, Autochartist), as the chart gets them.
    /// </summary>
    public sealed partial class HubConversation
    {
        private bool ServeEvents(object message, string id)
        {
            switch (message)
            {
                case ProtoBlotterItemListReq list:
                    if (SignedIn(id))
                    {
                        var filter = State.FeedFilterOf(_user);
                        var response = new ProtoBlotterItemListRes();
                        response.Items.AddRange(Feed()
                            .Where(i => !list.ShouldSerializeFromIdExlusive() || i.Id < list.FromIdExlusive)
                            .Where(i => Passes(i, filter))
                            .OrderByDescending(i => i.Id)
                            .Take((int)Math.Max(0, list.Number))
                            .Select(ToProto));
                        Connection.Send(response, id);
                    }
                    return true;
                case ProtoBlotterFilterGetReq:
                    if (SignedIn(id))
                    {
                        Connection.Send(new ProtoBlotterFilterGetRes
                        {
                            Filter = State.FeedFilterOf(_user),
                            UtcLastUpdateTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
                        }, id);
                    }
                    return true;
                case ProtoBlotterFilterUpdateReq update:
                    if (SignedIn(id))
                    {
                        State.SetFeedFilter(_user, update.Filter);
                        Connection.Send(new ProtoBlotterFilterUpdateRes(), id);
                    }
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>A deal or transfer of one of the user's accounts: the feed's newest item goes out as an event.</summary>
        private void OnHistoryChanged(Account account)
        {
            var user = _user;
            if (_copy || user == null || account.UserId != user.UserId)
            {
                return;
            }
            var newest = Feed().Where(i => i.Login == account.Login).MaxBy(i => i.Id);
            if (newest != null && Passes(newest, State.FeedFilterOf(user)))
            {
                Connection.Send(new ProtoBlotterItemEvent { Item = ToProto(newest) }, null);
            }
        }

        private static bool Passes(FeedItem item, ProtoBlotterFilter filter)
        {
            if (filter == null)
            {
                return true;
            }
            return !filter.ExcludedTypes.Contains(item.Type)
                   && (item.Login == 0 || filter.TraderLoginsWhiteList == null || filter.TraderLoginsWhiteList.Length == 0
                       || filter.TraderLoginsWhiteList.Contains(item.Login))
                   && (item.Login == 0 || filter.TraderLoginsBlackList == null || !filter.TraderLoginsBlackList.Contains(item.Login));
        }

        private List<FeedItem> Feed()
        {
            var filter = State.FeedFilterOf(_user);
            return State.FeedOf(_user, FeedItemsOf, AnalysisItems(filter).Concat(CalendarItems(filter)).ToList());
        }

        /// <summary>The intraday target of each Trading Central symbol and the pattern of each Autochartist symbol the filter follows.</summary>
        private IEnumerable<(DateTime, ProtoBlotterItemType, object)> AnalysisItems(ProtoBlotterFilter filter)
        {
            foreach (var alias in filter?.TradingCentralSymbols.Distinct() ?? [])
            {
                var symbol = State.SymbolByName(alias);
                if (symbol != null)
                {
                    var target = TradingCentral(symbol, alias, Core.Connection.Protobuf.CId.Messages.ProtoCIDAnalyticalDataTargetTerm.Short);
                    yield return (DateTimeOffset.FromUnixTimeMilliseconds(target.Timestamp).UtcDateTime, ProtoBlotterItemType.TradingCentralAlert, target);
                }
            }
            foreach (var alias in filter?.AutochartistSymbols.Distinct() ?? [])
            {
                var symbol = State.SymbolByName(alias);
                var pattern = symbol == null ? null : Channel(symbol, alias);
                if (pattern != null)
                {
                    yield return (DateTimeOffset.FromUnixTimeSeconds(pattern.PatternEndTime).UtcDateTime, ProtoBlotterItemType.Autochartist, pattern);
                }
            }
        }

        private IEnumerable<(DateTime, ProtoBlotterItemType, object)> FeedItemsOf(Account account, AccountHistory history)
        {
            yield return (account.Registered, ProtoBlotterItemType.AccountCreated, new ProtoBlotterAccountCreateItem
            {
                TraderLogin = account.Login,
                Live = account.Live,
                DepositCurrency = account.Currency,
                LeverageInCents = account.Leverage * 100L,
                TraderAccountType = account.AccountType switch
                {
                    "netted" => ProtoAccountType.NETTED,
                    "spread_betting" => ProtoAccountType.SPREAD_BETTING,
                    _ => ProtoAccountType.HEDGED
                }
            });
            var digits = history.MoneyDigits;
            foreach (var transfer in history.Transfers.ToList())
            {
                yield return (transfer.Time, transfer.Delta >= 0 ? ProtoBlotterItemType.Deposit : ProtoBlotterItemType.ItemWithdrawalType,
                    new ProtoCSBlotterExecutionEvent
                    {
                        TraderLogin = account.Login,
                        DepositWithdraw = new ProtoDepositWithdraw
                        {
                            OperationType = transfer.Delta >= 0 ? ProtoChangeBalanceType.DepositedCash : ProtoChangeBalanceType.WithdrawnCash,
                            BalanceHistoryId = transfer.Id,
                            Balance = Scaled(transfer.BalanceAfter, digits),
                            Delta = Scaled(transfer.Delta, digits),
                            ChangeBalanceTimestamp = Milliseconds(transfer.Time),
                            ExternalNote = transfer.Note ?? "",
                            MoneyDigits = (uint)digits
                        }
                    });
            }
            foreach (var closing in history.Deals.Where(d => d.Closing).ToList())
            {
                var deal = TradingConversation.Deal(closing, digits, State.BaseToUsd(closing));
                deal.ClosePositionDetail.NetProfit = deal.ClosePositionDetail.Profit;
                yield return (closing.Time, ProtoBlotterItemType.ItemPositionClosedByUser, new ProtoCSBlotterExecutionEvent
                {
                    TraderLogin = account.Login,
                    SymbolName = State.SymbolById(closing.SymbolId)?.Name ?? "",
                    Deal = deal,
                    Position = new ProtoPosition
                    {
                        PositionId = closing.PositionId,
                        PositionStatus = ProtoPositionStatus.Closed,
                        Price = (double)closing.EntryPrice,
                        MoneyDigits = (uint)digits,
                        TradeData = new ProtoTradeData
                        {
                            SymbolId = closing.SymbolId,
                            Volume = TradingConversation.Cents(closing.Volume),
                            TradeSide = closing.Buy ? ProtoTradeSide.Sell : ProtoTradeSide.Buy
                        }
                    }
                });
            }
        }

        private static ProtoBlotterItem ToProto(FeedItem item)
        {
            using var stream = new MemoryStream();
            ProtoBuf.Serializer.NonGeneric.Serialize(stream, item.Payload);
            return new ProtoBlotterItem
            {
                ItemId = item.Id,
                TraderLogin = item.Login,
                UtcItemTimestamp = Milliseconds(item.Time),
                UtcLastUpdateTimestamp = Milliseconds(item.Time),
                ItemType = item.Type,
                ItemPayload = stream.ToArray()
            };
        }
    }
}
