/*
 * Holds the data types for per-symbol daily trading statistics. GetStatisticPromiseResult pairs a
 * success flag with an array of ISymbolDayStatistic values, and SymbolDayStatistic is an immutable
 * record for one symbol on one date. The record keeps long and short trades apart: it holds
 * profit, commission, trade counts, largest trades, pips won, average duration and USD volume for
 * each side, while the two variance figures cover both sides. All values are set once in the
 * constructor and exposed through get-only properties.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Statistic;

namespace Common.Infrastructure.Server.Statistic
{
    /// <summary>
    /// Promise result that carries the fetched daily statistics next to the success flag from the
    /// base PromiseResult.
    /// </summary>
    public class GetStatisticPromiseResult : Domain.Promises.PromiseResult
    {
        public GetStatisticPromiseResult(bool succeed, ISymbolDayStatistic[] symbolDayStatistics)
            : base(succeed)
        {
            // The array reference is stored as passed, with no null check and no copy.
            SymbolDayStatistics = symbolDayStatistics;
        }

        public ISymbolDayStatistic[] SymbolDayStatistics { get; }
    }

    public class SymbolDayStatistic : ISymbolDayStatistic
    {
        /// <summary>
        /// Takes every figure positionally; many neighbouring parameters share a type, so swapping
        /// a long and short argument compiles without error.
        /// </summary>
        public SymbolDayStatistic(long symbolId, DateTime date, decimal positiveNetProfitLong,
            decimal negativeNetProfitLong, decimal positiveNetProfitShort, decimal negativeNetProfitShort,
            decimal commissionLong, decimal commissionShort,
            long winningTradesLong, long winningTradesShort,
            decimal largestWinningTradeLong, decimal largestWinningTradeShort,
            long losingTradesLong, long losingTradesShort, decimal largestLosingTradeLong, 
            decimal largestLosingTradeShort, decimal totalPipsWonLong, decimal totalPipsWonShort,
            decimal averageTradeDurationLong,decimal averageTradeDurationShort,
            decimal usdVolumeTradedLong, decimal usdVolumeTradedShort, decimal variance, decimal varianceNegative)
        {
            SymbolId = symbolId;
            Date = date;
            // Gains and losses for each side stay in separate positive and negative sums rather
            // than one net figure.
            PositiveNetProfitLong = positiveNetProfitLong;
            NegativeNetProfitLong = negativeNetProfitLong;
            PositiveNetProfitShort = positiveNetProfitShort;
            NegativeNetProfitShort = negativeNetProfitShort;
            CommissionLong = commissionLong;
            CommissionShort = commissionShort;

            // Trade counts are long integers, while the matching largest winning and losing trades
            // below are decimal amounts.
            WinningTradesLong = winningTradesLong;
            WinningTradesShort = winningTradesShort;

            LargestWinningTradeLong = largestWinningTradeLong;
            LargestWinningTradeShort = largestWinningTradeShort;

            LosingTradesLong = losingTradesLong;
            LosingTradesShort = losingTradesShort;

            LargestLosingTradeLong = largestLosingTradeLong;
            LargestLosingTradeShort = largestLosingTradeShort;

            TotalPipsWonLong = totalPipsWonLong;
            TotalPipsWonShort = totalPipsWonShort;

            // The duration parameters carry no unit in their names but land in properties named
            // InSeconds, so callers must pass seconds.
            AverageTradeDurationLongInSeconds = averageTradeDurationLong;
            AverageTradeDurationShortInSeconds = averageTradeDurationShort;

            UsdVolumeTradedLong = usdVolumeTradedLong;
            UsdVolumeTradedShort = usdVolumeTradedShort;

            // Variance and VarianceNegative are the only figures not split into long and short.
            Variance = variance;
            VarianceNegative = varianceNegative;
        }

        public long SymbolId { get; }
        public DateTime Date { get; }

        public decimal PositiveNetProfitLong { get; }
        public decimal NegativeNetProfitLong { get; }
        public decimal PositiveNetProfitShort { get; }
        public decimal NegativeNetProfitShort { get; }

        public decimal CommissionLong { get; }
        public decimal CommissionShort { get; }

        public long WinningTradesLong { get; }
        public long WinningTradesShort { get; }
        public decimal LargestWinningTradeLong { get; }
        public decimal LargestWinningTradeShort { get; }

        public long LosingTradesLong { get; }
        public long LosingTradesShort { get; }
        public decimal LargestLosingTradeLong { get; }
        public decimal LargestLosingTradeShort { get; }

        public decimal TotalPipsWonLong { get; }
        public decimal TotalPipsWonShort { get; }

        public decimal AverageTradeDurationLongInSeconds { get; }
        public decimal AverageTradeDurationShortInSeconds { get; }

        public decimal UsdVolumeTradedLong { get; }
        public decimal UsdVolumeTradedShort { get; }
        public decimal Variance { get; }
        public decimal VarianceNegative { get; }
    }
}
