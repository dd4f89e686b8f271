/*
 * Holds one deal's identifiers, times, prices, volumes, profit figures, commissions and status as
 * an immutable record behind IClosingDealDetails. The constructor copies each argument into a
 * get-only property with no checks or conversion, so null and zero values pass through unchanged.
 */
using System;
using Common.Domain.Deals;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade;

namespace Common.Domain.Trading.Positions
{
    public class ClosingDealDetails : IClosingDealDetails
    {
        /// <summary>
        /// Arguments are positional and many share a type, so an out-of-order call still compiles.
        /// For example, swap comes before grossProfit here even though GrossProfit is declared
        /// first below. The volume and USD volume pairs, the two Commissions and the two long ids
        /// are also easy to transpose, and named arguments at call sites make the mapping explicit.
        /// </summary>
        public ClosingDealDetails(long dealId, DateTime dealCreateTime, DateTime entryTime, decimal entryPrice,
            DateTime executionTime, TradeSide tradeSide, Commissions commissions, decimal netProfit,
            decimal? balance, Size closedVolume, decimal closedVolumeInUsd, ISymbol symbol, decimal? executionPrice,
            string label, string comment, decimal swap, decimal grossProfit, decimal? minEquity, decimal? maxEquity,
            decimal filledVolume, decimal filledVolumeInUsd, long orderId, decimal? stake, DealStatus dealStatus,
            PositionImpact? positionImpact, string channel, DealType dealType, decimal? requestedVolume,
            Commissions unrealizedCommissions)
        {
            DealId = dealId;
            DealCreateTime = dealCreateTime;
            EntryTime = entryTime;
            EntryPrice = entryPrice;
            ExecutionTime = executionTime;
            TradeSide = tradeSide;
            Commissions = commissions;
            NetProfit = netProfit;
            Balance = balance;
            ClosedVolume = closedVolume;
            ClosedVolumeInUsd = closedVolumeInUsd;
            Symbol = symbol;
            ExecutionPrice = executionPrice;
            Label = label;
            Comment = comment;
            Swap = swap;
            GrossProfit = grossProfit;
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
            UnrealizedCommissions = unrealizedCommissions;
        }

        public long DealId { get; }
        public DateTime DealCreateTime { get; }
        public DateTime EntryTime { get; }
        public decimal EntryPrice { get; }
        public DateTime ExecutionTime { get; }
        public TradeSide TradeSide { get; }
        /// <summary>
        /// Commissions and UnrealizedCommissions have the same type and are set from separate
        /// arguments, and nothing here relates one to the other.
        /// </summary>
        public Commissions Commissions { get; }
        public decimal NetProfit { get; }
        public decimal? Balance { get; }
        public Size ClosedVolume { get; }
        public decimal ClosedVolumeInUsd { get; }
        public ISymbol Symbol { get; }
        public decimal? ExecutionPrice { get; }
        public string Label { get; }
        public string Comment { get; }
        public decimal GrossProfit { get; }
        public decimal Swap { get; }
        /// <summary>
        /// MinEquity and MaxEquity are nullable and are not checked against each other or against
        /// Balance.
        /// </summary>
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
        public Commissions UnrealizedCommissions { get; }
    }
}
