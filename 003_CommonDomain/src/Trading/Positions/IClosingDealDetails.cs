/*
 * Details of one closing deal: entry and execution times and prices, closed volume, fees, swap,
 * gross and net profit, balance, equity extremes and deal status. Many members match
 * IHistoricalTrade by name and type, though Balance, ExecutionPrice and UnrealizedCommissions
 * differ in name or type.
 */
using Common.Domain.Deals;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using System;

namespace Common.Domain.Trading.Positions
{
    public interface IClosingDealDetails
    {
        long DealId { get; }
        DateTime DealCreateTime { get; }
        DateTime EntryTime { get; }
        decimal EntryPrice { get; }
        DateTime ExecutionTime { get; }
        TradeSide TradeSide { get; }
        Commissions Commissions { get; }
        decimal NetProfit { get; }
        /// <summary>
        /// Balance, ExecutionPrice, MinEquity, MaxEquity, Stake, PositionImpact and RequestedVolume
        /// are nullable.
        /// </summary>
        decimal? Balance { get; }
        Size ClosedVolume { get; }
        decimal ClosedVolumeInUsd { get; }
        ISymbol Symbol { get; }
        decimal? ExecutionPrice { get; }
        string Label { get; }
        string Comment { get; }
        decimal GrossProfit { get; }
        decimal Swap { get; }
        decimal? MinEquity { get; }
        decimal? MaxEquity { get; }
        decimal FilledVolume { get; }
        decimal FilledVolumeInUsd { get; }
        long OrderId { get; }
        decimal? Stake { get; }
        DealStatus DealStatus { get; }
        PositionImpact? PositionImpact { get; }
        string Channel { get; }
        DealType DealType { get; }
        decimal? RequestedVolume { get; }
        Commissions UnrealizedCommissions { get; }
    }
}
