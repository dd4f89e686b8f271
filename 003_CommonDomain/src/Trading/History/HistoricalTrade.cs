/*
 * Holds one deal of the trade history as an immutable record. The constructor copies every
 * argument into a get-only property, and nothing changes afterwards. Only two members do any work:
 * TotalCommission and Balance, which hand decimal figures out as double. Nullable values such as
 * entry price, pips, stake, the equity bounds and requested volume stay null when the deal carries
 * none.
 */
using System;
using Common.Domain.Deals;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;

namespace Common.Domain.Trading.History
{
    /// <summary>
    /// One closing deal as history shows it, keyed by deal id and creation time.
    /// </summary>
    public class HistoricalTrade : IHistoricalTrade
    {
        /// <summary>
        /// None of the arguments is checked or converted, so null strings or a null symbol are kept
        /// as given. dealId and dealCreateTime have no properties of their own; they live only
        /// inside Key.
        /// </summary>
        public HistoricalTrade(long dealId, DateTime dealCreateTime, DateTime positionOpenTime, DateTime closingTime,
            TradeSide tradeSide, Commissions commissions, decimal netProfit, decimal? balance, decimal closedVolumeInUsd,
            ISymbol symbolModel, long positionId, decimal? entryPrice, Quote? executionPrice, string label, string comment,
            decimal swap, decimal grossProfit, decimal? pips, Size closedSize, decimal? minEquity, decimal? maxEquity,
            decimal filledVolume, decimal filledVolumeInUsd, long orderId, decimal? stake, DealStatus dealStatus,
            PositionImpact? positionImpact, string channel, DealType dealType, decimal? requestedVolume,
            Commissions unrealizedCommission)
        {
            // The key is the only place the deal id and its creation time are kept, so callers
            // that need the id read it through Key.
            Key = new HistoricalTradeKey(dealId, dealCreateTime);
            PositionOpenTime = positionOpenTime;
            ClosingTime = closingTime;
            TradeSide = tradeSide;
            Commissions = commissions;
            NetProfit = netProfit;
            // The balance arrives nullable and keeps its null here; the double Balance property
            // reads from this value.
            BalanceDecimal = balance;
            ClosedVolumeInUsd = closedVolumeInUsd;
            SymbolModel = symbolModel;
            PositionId = positionId;
            EntryPrice = entryPrice;
            ExecutionPrice = executionPrice;
            Label = label;
            Comment = comment;
            Swap = swap;
            GrossProfit = grossProfit;
            Pips = pips;
            ClosedSize = closedSize;
            MinEquity = minEquity;
            MaxEquity = maxEquity;
            FilledVolume = filledVolume;
            FilledVolumeInUsd = filledVolumeInUsd;
            OrderId = orderId;
            Stake = stake;
            DealStatus = dealStatus;
            PositionImpact = positionImpact;
            Channel = channel;
            DealType = dealType;
            RequestedVolume = requestedVolume;
            UnrealizedCommission = unrealizedCommission;
        }

        public HistoricalTradeKey Key { get; }

        public DateTime PositionOpenTime { get; }

        public DateTime ClosingTime { get; }

        public TradeSide TradeSide { get; }

        public Commissions Commissions { get; }

        /// <summary>
        /// Converts the decimal total to double for callers that work in double. Digits that double
        /// cannot hold, such as very long fractional parts, are lost.
        /// </summary>
        public double TotalCommission => (double) Commissions.TotalCommission;

        public decimal NetProfit { get; }

        /// <summary>
        /// A deal without a balance counts as zero here; BalanceDecimal keeps the null.
        /// </summary>
        public double Balance => (double) BalanceDecimal.GetValueOrDefault();

        public decimal? BalanceDecimal { get; }

        public decimal ClosedVolumeInUsd { get; }

        public ISymbol SymbolModel { get; }

        public long PositionId { get; }

        public decimal? EntryPrice { get; }

        /// <summary>
        /// ExecutionPrice is a nullable Quote, unlike EntryPrice, which is a bare nullable decimal
        /// without digit information.
        /// </summary>
        public Quote? ExecutionPrice { get; }

        public string Label { get; }

        public string Comment { get; }

        public decimal Swap { get; }

        public decimal GrossProfit { get; }

        public decimal? Pips { get; }

        public Size ClosedSize { get; }

        public decimal? MinEquity { get; }

        public decimal? MaxEquity { get; }

        public decimal FilledVolume { get; }

        public decimal FilledVolumeInUsd { get; }

        public long OrderId { get; }

        public decimal? Stake { get; }

        public DealStatus DealStatus { get; }

        public PositionImpact? PositionImpact { get; }

        public string Channel { get; }

        public DealType DealType { get; }

        public decimal? RequestedVolume { get; }

        public Commissions UnrealizedCommission { get; }
    }
}
