/*
 * A read-only set of trading statistics for one period, filled once through the constructor. The
 * arguments are kept without any change or check.
 */
namespace Common.Domain.Statistic
{
    /// <summary>
    /// Statistics of a period, each split into all, long and short trades; the arguments come in
    /// the order of the properties.
    /// </summary>
    public class AggregatedSymbolDayStatistic : IAggregatedSymbolDayStatistic
    {
        /// <summary>
        /// The order of these parameters is easy to mix up, because every item but the last two has
        /// the same type. A swapped argument compiles without error and shows one statistic under
        /// another's name.
        /// </summary>
        public AggregatedSymbolDayStatistic(IAggregatedStatisticItem netProfit, IAggregatedStatisticItem profitFactor,
            IAggregatedStatisticItem commission, IAggregatedStatisticItem maxBalanceDrawdown,
            IAggregatedStatisticItem totalTrades, IAggregatedStatisticItem winningTrades,
            IAggregatedStatisticItem largestWinningTrade, IAggregatedStatisticItem losingTrades,
            IAggregatedStatisticItem largestLosingTrade, IAggregatedStatisticItem averageTrade,
            IAggregatedStatisticItem totalPipsWon, IAggregatedStatisticItem averagePipsWonPerTrade,
            IAggregatedStatisticItem averageTradeDurationInSeconds, IAggregatedStatisticItem usdVolumeTraded,
            decimal? sharpeRatioAll, decimal? sortinoRatioAll)
        {
            NetProfit = netProfit;
            ProfitFactor = profitFactor;
            Commission = commission;
            MaxBalanceDrawdown = maxBalanceDrawdown;
            TotalTrades = totalTrades;
            WinningTrades = winningTrades;
            LargestWinningTrade = largestWinningTrade;
            LosingTrades = losingTrades;
            LargestLosingTrade = largestLosingTrade;
            AverageTrade = averageTrade;
            TotalPipsWon = totalPipsWon;
            AveragePipsWonPerTrade = averagePipsWonPerTrade;
            AverageTradeDurationInSeconds = averageTradeDurationInSeconds;
            UsdVolumeTraded = usdVolumeTraded;
            SharpeRatioAll = sharpeRatioAll;
            SortinoRatioAll = sortinoRatioAll;
        }

        public IAggregatedStatisticItem NetProfit { get; }

        public IAggregatedStatisticItem ProfitFactor { get; }

        public IAggregatedStatisticItem Commission { get; }

        public IAggregatedStatisticItem MaxBalanceDrawdown { get; }

        public IAggregatedStatisticItem TotalTrades { get; }

        public IAggregatedStatisticItem WinningTrades { get; }

        public IAggregatedStatisticItem LargestWinningTrade { get; }

        public IAggregatedStatisticItem LosingTrades { get; }

        public IAggregatedStatisticItem LargestLosingTrade { get; }

        public IAggregatedStatisticItem AverageTrade { get; }

        public IAggregatedStatisticItem TotalPipsWon { get; }

        public IAggregatedStatisticItem AveragePipsWonPerTrade { get; }

        public IAggregatedStatisticItem AverageTradeDurationInSeconds { get; }

        public IAggregatedStatisticItem UsdVolumeTraded { get; }

        /// <summary>
        /// Null passes through unchanged when the constructor is given null.
        /// </summary>
        public decimal? SharpeRatioAll { get; }

        /// <summary>
        /// Null passes through unchanged when the constructor is given null.
        /// </summary>
        public decimal? SortinoRatioAll { get; }
    }
}
