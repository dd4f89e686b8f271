/*
 * Holds a live open position of the trading account and tells subscribers when it changes. Server
 * data comes in through Update, UpdateTrailingStopLoss and UpdateUsedMargin, each ending in
 * RaiseUpdated, which notifies both the Updated event and the listeners of UpdatedEvent.
 * Quote-driven figures come in through UpdateCalculatedValues, which raises its own events and
 * never RaiseUpdated, so Updated subscribers do not hear of price moves. Id, Trader, Symbol and
 * the exchanger are fixed for the life of the object; every other value may be replaced.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Events;
using Common.Domain.Exchangers;
using Common.Domain.Listeners;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.Symbols.Trend;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Protection;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading.Positions
{
    /// <summary>
    /// An open position of the trading account as the server last described it. The estimated
    /// close price, the pips and the profits are worked out outside (UpdateCalculatedValues); the
    /// profits are turned into the deposit asset through the position's own exchanger from the
    /// symbol's quote asset, which Dispose releases.
    /// </summary>
    public class Position : IPosition
    {
        /// <summary>
        /// The listener list behind UpdatedEvent; it is notified right after the Updated event in
        /// RaiseUpdated.
        /// </summary>
        private readonly Event<IUpdatedEventListener> _updatedEvent = new Event<IUpdatedEventListener>();
        /// <summary>
        /// One profits object for the whole life of the position. Profits always returns this same
        /// instance, so a caller holding it sees whatever UpdateFrom leaves in it.
        /// </summary>
        private readonly PositionProfits _profits = new PositionProfits();

        public Position(ITradingAccountInfo trader, ISymbol symbol, long id, TradeSide tradeSide, decimal volume,
            decimal? stake, Size size, decimal commission, string label, DateTime openTime, decimal usedMargin,
            decimal entryPrice, decimal? stopLoss, decimal? takeProfit, decimal swap, decimal marginRate,
            DateTime utcLastUpdateTime, string channel, string comment, PositionStatus status,
            decimal introducingBrokerCommission, decimal mirroringCommission, bool isStopLossTrailing,
            OrderTriggerMethod? stopLossTriggerMethod, IDepositDeferExchangerWrapperFactory deferExchangerFactory,
            bool isGuaranteedStopLoss)
        {
            Trader = trader;
            Symbol = symbol;
            Id = id;
            TradeSide = tradeSide;
            Volume = volume;
            Stake = stake;
            Size = size;
            // The three commission arguments go in the same order that AggregatedPosition reads
            // back as BrokerCommission, PartnerCommission and CopyTradingCommission. The
            // introducing broker figure is thus the partner share, and the mirroring figure is the
            // copy trading share.
            Commissions = new Commissions(commission, introducingBrokerCommission, mirroringCommission);
            Label = label;
            OpenTime = openTime;
            UsedMargin = usedMargin;
            EntryPrice = entryPrice;
            StopLoss = stopLoss;
            TakeProfit = takeProfit;
            Swap = swap;
            MarginRate = marginRate;
            UtcLastUpdateTime = utcLastUpdateTime;
            Channel = channel;
            Comment = comment;
            Status = status;
            IsStopLossTrailing = isStopLossTrailing;
            StopLossTriggerMethod = stopLossTriggerMethod;
            IsGuaranteedStopLoss = isGuaranteedStopLoss;
            DeferExchanger = deferExchangerFactory.CreateExchangerForFromAsset(symbol.QuoteAsset, trader);
        }

        public long Id { get; }

        public ITradingAccountInfo Trader { get; }

        public ISymbol Symbol { get; }

        public string SymbolName => Symbol.Name;

        public int SymbolPipPosition => Symbol.DigitsInfo.PipPosition;

        public IDeferExchanger DeferExchanger { get; }

        public TradeSide TradeSide { get; private set; }

        public decimal Volume { get; private set; }

        public decimal? Stake { get; private set; }

        public Size Size { get; private set; }

        /// <summary>
        /// The size in lots; zero for a stake position.
        /// </summary>
        public decimal Quantity => Size.Quantity;

        /// <summary>
        /// A position sized by a stake is a spread bet.
        /// </summary>
        public bool IsSpreadBetting => Stake.HasValue;

        /// <summary>
        /// A position of the trading account is never an investment (whose margin would count as
        /// cash).
        /// </summary>
        public bool IsInvestment => false;

        public Commissions Commissions { get; private set; }

        public string Label { get; private set; }

        public string Channel { get; private set; }

        public string Comment { get; private set; }

        public DateTime OpenTime { get; private set; }

        /// <summary>
        /// An open position has no close time.
        /// </summary>
        public DateTime? CloseTime => null;

        public PositionStatus Status { get; private set; }

        public decimal UsedMargin { get; private set; }

        public decimal EntryPrice { get; private set; }

        public decimal? StopLoss { get; private set; }

        public decimal? TakeProfit { get; private set; }

        public decimal Swap { get; private set; }

        public decimal MarginRate { get; private set; }

        /// <summary>
        /// Read from the account on every access, so it reflects the account's current leverage
        /// rather than a value fixed when the position opened.
        /// </summary>
        public decimal Leverage => Trader.Leverage;

        public DateTime UtcLastUpdateTime { get; private set; }

        public bool IsStopLossTrailing { get; private set; }

        public OrderTriggerMethod? StopLossTriggerMethod { get; private set; }

        public bool IsGuaranteedStopLoss { get; private set; }

        public decimal? EstimatedClosePrice { get; private set; }

        public TrendDirection EstimatedClosePriceDirection { get; private set; }

        public decimal? Pips { get; private set; }

        public IPositionProfits Profits => _profits;

        /// <summary>
        /// A profit not yet known reads as zero.
        /// </summary>
        public ProfitSign GrossProfitSign => (_profits.GrossProfit ?? 0m).ToProfitSign();

        public ProfitSign NetProfitSign => (_profits.NetProfit ?? 0m).ToProfitSign();

        public IEvent<IUpdatedEventListener> UpdatedEvent => _updatedEvent;

        public event Action ProfitChanged;

        public event Action<IPosition> Updated;

        public event Action TrailingStopLossUpdated;

        public event Action<IPosition> Recalculated;

        public event Action SpotPriceChanged;

        /// <summary>
        /// Null until the exchanger from the quote asset into the deposit asset can exchange.
        /// </summary>
        public decimal? GetQuoteToDepositConversionRate()
        {
            return DeferExchanger.CanExchange ? DeferExchanger.ExchangeRate : null;
        }

        public void UpdateCalculatedValues(IPositionCalculatedValues positionCalculatedValues, IPositionProfits profits)
        {
            // Changes are detected before anything is overwritten, comparing against the values
            // from the previous call. On the first call, a null close price compared with a known
            // one counts as a change.
            var isSpotPriceChanged = EstimatedClosePrice != positionCalculatedValues.EstimatedClosePrice;
            // Only these three figures count. A change confined to other members of the profits
            // object neither copies the profits nor raises ProfitChanged.
            var isProfitChanged = _profits.GrossProfit != profits.GrossProfit
                || _profits.NetProfit != profits.NetProfit
                || _profits.NetProfitWithoutClosingCommissions != profits.NetProfitWithoutClosingCommissions;

            // Price, direction and pips are stored on every call. Pips can therefore change with
            // no event other than Recalculated.
            EstimatedClosePrice = positionCalculatedValues.EstimatedClosePrice;
            EstimatedClosePriceDirection = positionCalculatedValues.EstimatedClosePriceDirection;
            Pips = positionCalculatedValues.Pips;

            if (isProfitChanged)
            {
                _profits.UpdateFrom(profits);
            }

            // Events fire only after all new values are stored, so handlers read a consistent
            // state. The order is spot price, then profit, then Recalculated, which fires on every
            // call, even when nothing changed.
            if (isSpotPriceChanged)
            {
                SpotPriceChanged.Raise();
            }

            if (isProfitChanged)
            {
                ProfitChanged.Raise();
            }

            Recalculated.Raise(this);
        }

        /// <summary>
        /// Takes every value the server may change from the newer copy of this position, and
        /// tells which of side, volume, stop loss, take profit and entry price changed.
        /// </summary>
        public PositionUpdatedFieldsEnum Update(IPosition position)
        {
            // The flags are collected against the old values, before the copy below. Example: a
            // move from long to short with a new stop loss returns TradeSide | StopLoss.
            var updatedFields = PositionUpdatedFieldsEnum.None;
            if (TradeSide != position.TradeSide)
            {
                updatedFields |= PositionUpdatedFieldsEnum.TradeSide;
            }

            // A stake change counts as a volume change. Changes to swap, margin, commissions or
            // labels are copied below without any flag.
            if (Volume != position.Volume || Stake != position.Stake)
            {
                updatedFields |= PositionUpdatedFieldsEnum.Volume;
            }

            if (StopLoss != position.StopLoss)
            {
                updatedFields |= PositionUpdatedFieldsEnum.StopLoss;
            }

            if (TakeProfit != position.TakeProfit)
            {
                updatedFields |= PositionUpdatedFieldsEnum.TakeProfit;
            }

            if (EntryPrice != position.EntryPrice)
            {
                updatedFields |= PositionUpdatedFieldsEnum.EntryPrice;
            }

            // Id, Trader, Symbol and DeferExchanger are not taken from the other object, so this
            // position keeps its own identity and exchanger.
            TradeSide = position.TradeSide;
            Volume = position.Volume;
            Stake = position.Stake;
            Size = position.Size;
            Commissions = new Commissions(position.Commissions);
            Label = position.Label;
            Channel = position.Channel;
            Comment = position.Comment;
            OpenTime = position.OpenTime;
            Status = position.Status;
            UsedMargin = position.UsedMargin;
            EntryPrice = position.EntryPrice;
            StopLoss = position.StopLoss;
            TakeProfit = position.TakeProfit;
            Swap = position.Swap;
            MarginRate = position.MarginRate;
            UtcLastUpdateTime = position.UtcLastUpdateTime;
            IsStopLossTrailing = position.IsStopLossTrailing;
            StopLossTriggerMethod = position.StopLossTriggerMethod;
            IsGuaranteedStopLoss = position.IsGuaranteedStopLoss;

            // Raised even when no flag was set, so listeners hear of every server update; callers
            // use the returned flags to tell what changed.
            RaiseUpdated();

            return updatedFields;
        }

        /// <summary>
        /// The trailing stop loss moved on the server.
        /// </summary>
        public void UpdateTrailingStopLoss(decimal stopPrice)
        {
            // Only the stop price changes. The trailing flag and trigger method stay as the last
            // Update left them, and nothing is compared first.
            StopLoss = stopPrice;

            // The trailing event fires first, then the general update reaches both kinds of
            // listener.
            TrailingStopLossUpdated.Raise();
            RaiseUpdated();
        }

        public void UpdateUsedMargin(decimal usedMargin)
        {
            // Sets only the margin, without comparing it to the old value, and notifies on every
            // call.
            UsedMargin = usedMargin;

            RaiseUpdated();
        }

        public void Dispose()
        {
            // Releases only the exchanger made in the constructor; event handlers and UpdatedEvent
            // listeners stay attached.
            DeferExchanger.Dispose();
        }

        private void RaiseUpdated()
        {
            Updated.Raise(this);
            // UpdatedEvent listeners run after the Updated handlers, each through OnUpdated with
            // no argument.
            _updatedEvent.ForEachListener(listener => listener.OnUpdated());
        }
    }
}
