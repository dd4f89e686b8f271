/*
 * Read-only view of one historical trade, extending the statistics view with position, order,
 * price, profit, fee, equity and volume details.
 */
using Common.Domain.Deals;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Trade.TradeStatistics;
using System;

namespace Common.Domain.Trading.History
{
    public interface IHistoricalTrade : IHistoricalTradeForStatistic
    {
        DateTime PositionOpenTime { get; }
        HistoricalTradeKey Key { get; }
        /// <summary>
        /// Members ending in InUsd are USD-converted amounts; ClosedSize, FilledVolume and
        /// RequestedVolume carry no such conversion in their names.
        /// </summary>
        decimal ClosedVolumeInUsd { get; }
        Commissions Commissions { get; }
        ISymbol SymbolModel { get; }
        /// <summary>
        /// BalanceDecimal, EntryPrice, ExecutionPrice, Pips, the equity extremes, Stake,
        /// PositionImpact and RequestedVolume are nullable, so callers must handle a missing value.
        /// </summary>
        decimal? BalanceDecimal { get; }
        long PositionId { get; }
        decimal? EntryPrice { get; }
        Quote? ExecutionPrice { get; }
        string Label { get; }
        string Comment { get; }
        decimal Swap { get; }
        decimal GrossProfit { get; }
        decimal? Pips { get; }
        Size ClosedSize { get; }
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
        Commissions UnrealizedCommission { get; }
    }
}
