/*
 * Describes trading statistics for one symbol on one date, with most metrics split into long and
 * short variants. Trade counts are long integers, while profit, commission, pips, durations,
 * volumes and variances are decimals.
 */
using System;

namespace Common.Infrastructure.Server.Statistic
{
    public interface ISymbolDayStatistic
    {
        long SymbolId { get; }

        DateTime Date { get; }

        decimal PositiveNetProfitLong { get; }

        decimal NegativeNetProfitLong { get; }

        decimal PositiveNetProfitShort { get; }

        decimal NegativeNetProfitShort { get; }

        decimal CommissionLong { get; }

        decimal CommissionShort { get; }

        long WinningTradesLong { get; }

        long WinningTradesShort { get; }

        decimal LargestWinningTradeLong { get; }

        decimal LargestWinningTradeShort { get; }

        long LosingTradesLong { get; }

        long LosingTradesShort { get; }

        decimal LargestLosingTradeLong { get; }

        decimal LargestLosingTradeShort { get; }

        decimal TotalPipsWonLong { get; }

        decimal TotalPipsWonShort { get; }

        /// <summary>
        /// Durations are decimal seconds, so fractional averages are kept rather than truncated.
        /// </summary>
        decimal AverageTradeDurationLongInSeconds { get; }

        decimal AverageTradeDurationShortInSeconds { get; }

        decimal UsdVolumeTradedLong { get; }

        decimal UsdVolumeTradedShort { get; }

        /// <summary>
        /// The two variance values are the only metrics that are not split by side.
        /// </summary>
        decimal Variance { get; }

        decimal VarianceNegative { get; }
    }
}
