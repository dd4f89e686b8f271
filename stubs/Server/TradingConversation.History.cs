using Core.Connection.Protobuf.Server.Common;

namespace Server
{
    /// <summary>
    /// The account's history: closing deals in a time range, one deal, a position's details, a deal's
    /// offsets, the price at a deal, deposits and withdrawals, bonuses and the initial balance, all from
    /// <see cref="State.HistoryOf"/>.
    /// </summary>
    public sealed partial class TradingConversation
    {
        private bool ServeHistory(object message, string id)
        {
            switch (message)
            {
                case ProtoLightDealListReq dealList:
                {
                    var history = State.HistoryOf(_account);
                    var response = new ProtoLightDealListRes { HasMore = false };
                    response.Deal.AddRange(history.Deals
                        .Where(d => d.Closing && InRange(d.Time, dealList.FromTimestamp, dealList.ToTimestamp))
                        .Select(d => LightDeal(d, history.MoneyDigits,
                            history.Deals.FirstOrDefault(o => o.DealId == d.OffsetDealId)?.Time ?? d.Time, State.BaseToUsd(d))));
                    Connection.Send(response, id);
                    return true;
                }
                case ProtoTraderGetDealReq getDeal:
                {
                    var history = State.HistoryOf(_account);
                    var deal = history.Deals.FirstOrDefault(d => d.DealId == getDeal.DealId);
                    Connection.Send(deal == null
                        ? Error("ENTITY_NOT_FOUND", $"No deal {getDeal.DealId}")
                        : new ProtoTraderGetDealRes { Deal = Deal(deal, history.MoneyDigits, State.BaseToUsd(deal)) }, id);
                    return true;
                }
                case ProtoPositionDetailsReq details:
                {
                    var history = State.HistoryOf(_account);
                    var deals = history.Deals.Where(d => d.PositionId == details.PositionId).ToList();
                    if (deals.Count == 0)
                    {
                        Connection.Send(Error("POSITION_NOT_FOUND", $"No position {details.PositionId}"), id);
                        return true;
                    }
                    var opening = deals[0];
                    var closing = deals.FirstOrDefault(d => d.Closing);
                    var response = new ProtoPositionDetailsRes
                    {
                        Position = new ProtoPosition
                        {
                            PositionId = opening.PositionId,
                            PositionStatus = closing != null ? ProtoPositionStatus.Closed : ProtoPositionStatus.Opened,
                            Swap = 0,
                            Price = (double)opening.Price,
                            Commission = 0,
                            MoneyDigits = (uint)history.MoneyDigits,
                            UtcLastUpdateTimestamp = Milliseconds((closing ?? opening).Time),
                            TradeData = new ProtoTradeData
                            {
                                SymbolId = opening.SymbolId,
                                Volume = Cents(opening.Volume),
                                TradeSide = opening.Buy ? ProtoTradeSide.Buy : ProtoTradeSide.Sell,
                                OpenTimestamp = Milliseconds(opening.Time),
                                CloseTimestamp = closing != null ? Milliseconds(closing.Time) : 0
                            }
                        }
                    };
                    response.Deal.AddRange(deals.Select(d => Deal(d, history.MoneyDigits, State.BaseToUsd(d))));
                    Connection.Send(response, id);
                    return true;
                }
                case ProtoDealOffsetListReq offsets:
                {
                    var history = State.HistoryOf(_account);
                    var deal = history.Deals.FirstOrDefault(d => d.DealId == offsets.DealId);
                    var response = new ProtoDealOffsetListRes();
                    if (deal != null)
                    {
                        response.OffsetBy.AddRange(history.Deals.Where(d => d.OffsetDealId == deal.DealId).Select(Offset));
                        response.Offsetting.AddRange(history.Deals.Where(d => d.DealId == deal.OffsetDealId).Select(Offset));
                    }
                    Connection.Send(response, id);
                    return true;
                }
                case ProtoTraderGetPriceSnapshotReq snapshot:
                {
                    var deal = State.HistoryOf(_account).Deals.FirstOrDefault(d => d.DealId == snapshot.PriceSnapshotId);
                    var quote = deal == null ? null : State.QuoteAt(deal.SymbolId, deal.Time);
                    if (quote == null)
                    {
                        Connection.Send(Error("ENTITY_NOT_FOUND", $"No price snapshot {snapshot.PriceSnapshotId}"), id);
                        return true;
                    }
                    var response = new ProtoTraderGetPriceSnapshotRes { SymbolId = deal.SymbolId };
                    response.SnapshotEntry.Add(new ProtoDepthSnapshotEntry
                    {
                        Volume = (ulong)Cents(deal.Volume),
                        Bid = (ulong)Scaled(quote.Bid, 5),
                        Ask = (ulong)Scaled(quote.Ask, 5)
                    });
                    Connection.Send(response, id);
                    return true;
                }
                case ProtoXGetAccountHistoryReq accountHistory:
                {
                    var history = State.HistoryOf(_account);
                    var response = new ProtoXGetAccountHistoryRes();
                    response.DepositWithdraw.AddRange(history.Transfers
                        .Where(t => InRange(t.Time, accountHistory.FromTime, accountHistory.ToTime))
                        .Select(t => new ProtoDepositWithdraw
                        {
                            OperationType = t.Delta >= 0 ? ProtoChangeBalanceType.DepositedCash : ProtoChangeBalanceType.WithdrawnCash,
                            BalanceHistoryId = t.Id,
                            Balance = Scaled(t.BalanceAfter, history.MoneyDigits),
                            Delta = Scaled(Math.Abs(t.Delta), history.MoneyDigits),
                            ChangeBalanceTimestamp = Milliseconds(t.Time),
                            ExternalNote = t.Note ?? "",
                            MoneyDigits = (uint)history.MoneyDigits
                        }));
                    Connection.Send(response, id);
                    return true;
                }
                case ProtoBonusHistoryListReq bonuses:
                {
                    var history = State.HistoryOf(_account);
                    var response = new ProtoBonusHistoryListRes { HasMore = false };
                    response.BonusHistory.AddRange(history.Bonuses
                        .Where(b => InRange(b.Time, bonuses.FromTimestamp, bonuses.ToTimestamp))
                        .Select(b => new ProtoBonusDepositWithdraw
                        {
                            OperationType = b.Delta >= 0 ? ProtoChangeBonusType.ClientDeposit : ProtoChangeBonusType.ClientWithdraw,
                            BonusHistoryId = b.Id,
                            ManagerBonus = Scaled(b.BonusAfter, history.MoneyDigits),
                            ManagerDelta = Scaled(Math.Abs(b.Delta), history.MoneyDigits),
                            ChangeBonusTimestamp = Milliseconds(b.Time),
                            ExternalNote = b.Note ?? "",
                            MoneyDigits = (uint)history.MoneyDigits
                        }));
                    Connection.Send(response, id);
                    return true;
                }
                case ProtoGetInitialBalanceReq:
                {
                    var history = State.HistoryOf(_account);
                    Connection.Send(new ProtoGetInitialBalanceRes
                    {
                        Balance = Scaled(history.InitialBalance, history.MoneyDigits),
                        MoneyDigits = (uint)history.MoneyDigits
                    }, id);
                    return true;
                }
                default:
                    return false;
            }
        }

        private static bool InRange(DateTime time, long from, long to)
        {
            var ms = Milliseconds(time);
            return ms >= from && (to <= 0 || ms <= to);
        }

        /// <summary>A volume in the server's units (cents of the base asset).</summary>
        internal static long Cents(decimal units) => (long)decimal.Round(units * 100m);

        internal static ProtoLightClosingDeal LightDeal(HistoryDeal deal, int digits, DateTime opened, decimal baseToUsd)
        {
            // Swap and commission in the close detail are always zero, and the order id just
            // repeats the deal id, whereas the real server fills in the charged amounts and names
            // the order that produced the deal.
            var light = new ProtoLightClosingDeal
            {
                DealId = deal.DealId,
                OrderId = deal.DealId,
                PositionId = deal.PositionId,
                Volume = Cents(deal.Volume),
                FilledVolume = Cents(deal.Volume),
                SymbolId = deal.SymbolId,
                CreateTimestamp = Milliseconds(deal.Time),
                ExecutionTimestamp = Milliseconds(deal.Time),
                ExecutionPrice = (double)deal.Price,
                TradeSide = deal.Buy ? ProtoTradeSide.Buy : ProtoTradeSide.Sell,
                DealStatus = ProtoDealStatus.Filled,
                DealType = deal.Buy ? ProtoDealType.Buy : ProtoDealType.Sell,
                BaseToUsdConversionRate = (double)baseToUsd,
                PriceSnapshotId = deal.DealId,
                MoneyDigits = (uint)digits,
                ClosePositionDetail = new ProtoLightClosePositionDetail
                {
                    EntryPrice = (double)deal.EntryPrice,
                    Profit = Scaled(deal.Profit, digits),
                    Swap = 0,
                    Commission = 0,
                    Balance = Scaled(deal.BalanceAfter, digits),
                    QuoteToDepositConversionRate = (double)deal.QuoteToDeposit,
                    ClosedVolume = Cents(deal.Volume),
                    MoneyDigits = (uint)digits
                }
            };
            light.OffsetDeals.Add(new ProtoLightOffsetDeal
            {
                DealId = deal.OffsetDealId,
                FilledVolume = Cents(deal.Volume),
                ExecutionTimestamp = Milliseconds(opened)
            });
            return light;
        }

        /// <summary>
        /// Like the light deal, this copies the deal id into the order id and fixes swap and
        /// commission of a closing deal at zero, unlike the real server.
        /// </summary>
        internal static ProtoDeal Deal(HistoryDeal deal, int digits, decimal baseToUsd) => new()
        {
            DealId = deal.DealId,
            OrderId = deal.DealId,
            PositionId = deal.PositionId,
            Volume = Cents(deal.Volume),
            FilledVolume = Cents(deal.Volume),
            SymbolId = deal.SymbolId,
            CreateTimestamp = Milliseconds(deal.Time),
            ExecutionTimestamp = Milliseconds(deal.Time),
            UtcLastUpdateTimestamp = Milliseconds(deal.Time),
            ExecutionPrice = (double)deal.Price,
            TradeSide = deal.Buy ? ProtoTradeSide.Buy : ProtoTradeSide.Sell,
            DealStatus = ProtoDealStatus.Filled,
            DealType = deal.Buy ? ProtoDealType.Buy : ProtoDealType.Sell,
            BaseToUsdConversionRate = (double)baseToUsd,
            PriceSnapshotId = deal.DealId,
            MoneyDigits = (uint)digits,
            ClosePositionDetail = deal.Closing
                ? new ProtoClosePositionDetail
                {
                    EntryPrice = (double)deal.EntryPrice,
                    Profit = Scaled(deal.Profit, digits),
                    Swap = 0,
                    Commission = 0,
                    Balance = Scaled(deal.BalanceAfter, digits),
                    QuoteToDepositConversionRate = (double)deal.QuoteToDeposit,
                    ClosedVolume = Cents(deal.Volume),
                    MoneyDigits = (uint)digits
                }
                : null
        };

        private static ProtoDealOffset Offset(HistoryDeal deal) => new()
        {
            DealId = deal.DealId,
            Volume = Cents(deal.Volume),
            ExecutionTimestamp = Milliseconds(deal.Time)
        };
    }
}
