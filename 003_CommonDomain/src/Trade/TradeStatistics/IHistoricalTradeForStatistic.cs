/*
 * Declares the closed-trade fields that statistics read; commission and balance are double, while
 * net profit is decimal.
 */
using System;

namespace Common.Domain.Trade.TradeStatistics
{
    public interface IHistoricalTradeForStatistic
    {
        DateTime ClosingTime { get; }

        TradeSide TradeSide { get; }

        double TotalCommission { get; }

        decimal NetProfit { get; }

        double Balance { get; }
    }
}
