/*
 * Per-symbol daily statistics aggregated over a period, with each metric split into all, long and
 * short parts through IAggregatedStatisticItem.
 */
namespace Common.Domain.Statistic
{
    public interface IAggregatedSymbolDayStatistic
    {
        IAggregatedStatisticItem NetProfit { get; }

        IAggregatedStatisticItem ProfitFactor { get; }

        IAggregatedStatisticItem Commission { get; }

        IAggregatedStatisticItem MaxBalanceDrawdown { get; }

        /// <summary>
        /// Trade counts use the same nullable decimal item as money values.
        /// </summary>
        IAggregatedStatisticItem TotalTrades { get; }

        IAggregatedStatisticItem WinningTrades { get; }

        IAggregatedStatisticItem LargestWinningTrade { get; }

        IAggregatedStatisticItem LosingTrades { get; }

        IAggregatedStatisticItem LargestLosingTrade { get; }

        IAggregatedStatisticItem AverageTrade { get; }

        IAggregatedStatisticItem TotalPipsWon { get; }

        IAggregatedStatisticItem AveragePipsWonPerTrade { get; }

        IAggregatedStatisticItem AverageTradeDurationInSeconds { get; }

        IAggregatedStatisticItem UsdVolumeTraded { get; }

        /// <summary>
        /// The Sharpe and Sortino ratios are plain nullable decimals with no long or short split.
        /// </summary>
        decimal? SharpeRatioAll { get; }

        decimal? SortinoRatioAll { get; }
    }
}
