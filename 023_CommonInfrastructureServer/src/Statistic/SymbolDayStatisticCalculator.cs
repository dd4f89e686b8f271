/*
 * Aggregates per-symbol daily trading records into one summary for a period. The records are first
 * narrowed to the period's inclusive date range, unless no period is given. Each figure is then
 * computed three times, for all, long and short trades, by small sum, min, max and ratio helpers
 * that all read the same filtered array. The balance drawdown is the one figure that also reads
 * records before the period, to rebuild the balance held at the period start. The helpers are pure
 * and keep no state, so the order of the calls does not matter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Statistic;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Statistic;

/// <summary>
/// The class keeps no fields, so a single shared instance carries nothing from one call to the
/// next.
/// </summary>
[Export(InstanceKind.Single, typeof(ISymbolDayStatisticCalculator))]
public class SymbolDayStatisticCalculator : ISymbolDayStatisticCalculator
{
    /// <summary>
    /// With a null period every record is used. The drawdown also receives the unfiltered array;
    /// every other figure sees only the filtered one.
    /// </summary>
    public IAggregatedSymbolDayStatistic? GetCalculateStatistics(ISymbolDayStatistic[] rawAllStatistics,
        decimal startingBalance, IPeriod period)
    {
        if (rawAllStatistics is null)
        {
            return null;
        }

        var rawFilteredStatistics = GetRawFilteredStatistics(rawAllStatistics, period);

        // This check runs before any figure is built, so from here no helper ever runs on an empty
        // array.
        if (!rawFilteredStatistics.Any())
        {
            return null;
        }

        return new AggregatedSymbolDayStatistic(
            CalculateItem(CalculateNetProfitAll, CalculateNetProfitLong, CalculateNetProfitShort,
                rawFilteredStatistics),
            CalculateItem(CalculateProfitFactorAll, CalculateProfitFactorLong, CalculateProfitFactorShort,
                rawFilteredStatistics),
            CalculateItem(CalculateCommissionAll, CalculateCommissionLong, CalculateCommissionShort,
                rawFilteredStatistics),
            CalculateMaxBalanceDrawdown(rawAllStatistics, startingBalance, period, rawFilteredStatistics),
            CalculateItem(CalculateTotalTradesAll, CalculateTotalTradesLong, CalculateTotalTradesShort,
                rawFilteredStatistics),
            CalculateItem(CalculateWinningTradesAll, CalculateWinningTradesLong, CalculateWinningTradesShort,
                rawFilteredStatistics),
            CalculateItem(CalculateLargestWinningTradeAll, CalculateLargestWinningTradeLong,
                CalculateLargestWinningTradeShort, rawFilteredStatistics),
            CalculateItem(CalculateLosingTradesAll, CalculateLosingTradesLong, CalculateLosingTradesShort,
                rawFilteredStatistics),
            CalculateItem(CalculateLargestLosingTradeAll, CalculateLargestLosingTradeLong,
                CalculateLargestLosingTradeShort, rawFilteredStatistics),
            CalculateItem(CalculateAverageTradeAll, CalculateAverageTradeLong, CalculateAverageTradeShort,
                rawFilteredStatistics),
            CalculateItem(CalculateTotalPipsWonAll, CalculateTotalPipsWonLong, CalculateTotalPipsWonShort,
                rawFilteredStatistics),
            CalculateItem(CalculateAveragePipsWonPerTradeAll, CalculateAveragePipsWonPerTradeLong,
                CalculateAveragePipsWonPerTradeShort, rawFilteredStatistics),
            CalculateItem(CalculateAverageTradeDurationAllInSeconds, CalculateAverageTradeDurationLongInSeconds,
                CalculateAverageTradeDurationShortInSeconds, rawFilteredStatistics),
            CalculateItem(CalculateUsdVolumeTradedAll, CalculateUsdVolumeTradedLong, CalculateUsdVolumeTradedShort,
                rawFilteredStatistics),
            CalculateSharpeRatioAll(rawFilteredStatistics),
            CalculateSortinoRatioAll(rawFilteredStatistics));
    }

    /// <summary>
    /// Replays the balance three times, once per side. Each replay uses that side's net profit both
    /// for the balance at the period start and for each day's change, so the long drawdown ignores
    /// short results entirely.
    /// </summary>
    private AggregatedStatisticItem CalculateMaxBalanceDrawdown(ISymbolDayStatistic[] rawAllStatistics,
        decimal startingBalance, IPeriod period, ISymbolDayStatistic[] rawFilteredStatistics)
    {
        return new AggregatedStatisticItem(
            CalculateMaxBalanceDrawdown(rawFilteredStatistics, rawAllStatistics, startingBalance, period,
                CalculateNetProfitAll),
            CalculateMaxBalanceDrawdown(rawFilteredStatistics, rawAllStatistics, startingBalance, period,
                CalculateNetProfitLong),
            CalculateMaxBalanceDrawdown(rawFilteredStatistics, rawAllStatistics, startingBalance, period,
                CalculateNetProfitShort));
    }

    /// <summary>
    /// Each delegate receives the same filtered array. The result always holds three values, and
    /// any of them may be null.
    /// </summary>
    private IAggregatedStatisticItem? CalculateItem(Func<ISymbolDayStatistic[], decimal?> calculateAll,
        Func<ISymbolDayStatistic[], decimal?> calculateLong, Func<ISymbolDayStatistic[], decimal?> calculateShort,
        ISymbolDayStatistic[] rawFilteredStatistics)
    {
        return new AggregatedStatisticItem(calculateAll(rawFilteredStatistics),
            calculateLong(rawFilteredStatistics),
            calculateShort(rawFilteredStatistics));
    }

    /// <summary>
    /// Follows the same steps as the Sharpe figure but uses only losing-trade counts. Each record's
    /// negative variance is weighted by its losing count minus one. Each record's squared distance
    /// from the overall average trade is weighted by its losing count. Both sums are divided by the
    /// total losing count, and the overall average trade is divided by the square root. No losing
    /// trades gives 0.
    /// </summary>
    private decimal? CalculateSortinoRatioAll(ISymbolDayStatistic[] rawFilteredStatistics)
    {
        const int averageDailyReturnPercentage = 100;
        var losingTradesAll = CalculateLosingTradesAll(rawFilteredStatistics);

        if (losingTradesAll.Equals(decimal.Zero))
        {
            return 0m;
        }

        // Multiplying by the losing count minus one turns each record's variance back into a sum
        // of squares, so the records can be pooled.
        var varianceNegativeR = rawFilteredStatistics.Sum(statistic =>
            statistic.VarianceNegative * (CalculateLosingTradesAll(statistic.AsArray()) - 1m));
        var r = varianceNegativeR / losingTradesAll;

        // As in the Sharpe figure, the pooled value is divided by 100 and used directly; no square
        // root is taken before the spread term is added.
        var averagePercentageNumerator = r / averageDailyReturnPercentage;
        var rrStandardDeviation = averagePercentageNumerator;

        var sequenceMultiply = rawFilteredStatistics.Sum(statistic =>
        {
            var averageTradeAll = CalculateAverageTradeAll(statistic.AsArray());
            var averageTradeAllFiltered = CalculateAverageTradeAll(rawFilteredStatistics);
            var powerOfAverageTradeAndRawStatisticsAverageTrade =
                DecimalPow(averageTradeAll - averageTradeAllFiltered);
            var losingTradesAllStatic = CalculateLosingTradesAll(statistic.AsArray());
            var multiplicationOfStatisticsData =
                powerOfAverageTradeAndRawStatisticsAverageTrade * losingTradesAllStatic;
            return multiplicationOfStatisticsData;
        });

        var sequenceDivision = sequenceMultiply / losingTradesAll;
        var sequenceAddition = rrStandardDeviation + sequenceDivision;

        // A zero pooled value would give a zero root to divide by, so null is returned instead.
        if (sequenceAddition.Equals(decimal.Zero))
        {
            return default;
        }

        var averageTradeAll1 = CalculateAverageTradeAll(rawFilteredStatistics);
        var sequenceRoot = DecimalSqrt(sequenceAddition);
        var division = averageTradeAll1 / sequenceRoot;
        var s = division;

        if (s is null)
        {
            return default;
        }
        else
        {
            return Math.Round(s.Value, 2, MidpointRounding.AwayFromZero);
        }
    }

    /// <summary>
    /// Example: one record with Variance 400, 5 trades and net profit 50. Then varianceR = 400 × 4
    /// = 1600, r = 1600 / 5 = 320, and dividing by 100 gives 3.2. The record's average trade and
    /// the range average are both 10, so the spread term is 0. √3.2 ≈ 1.789, and 10 / 1.789 ≈ 5.59.
    /// </summary>
    private decimal? CalculateSharpeRatioAll(ISymbolDayStatistic[] rawFilteredStatistics)
    {
        const int averageDailyReturnPercentage = 100;
        var totalTradesAll = CalculateTotalTradesAll(rawFilteredStatistics);

        // With no trades in range the result is 0, while a zero pooled value further down gives
        // null.
        if (totalTradesAll.Equals(decimal.Zero))
        {
            return 0m;
        }

        // Weights each record's Variance by its trade count minus one, pooling the records as sums
        // of squares before dividing by the total trade count.
        var varianceR = rawFilteredStatistics.Sum(statistic =>
            statistic.Variance * (CalculateTotalTradesAll(statistic.AsArray()) - 1m));
        var r = varianceR / totalTradesAll;

        var averagePercentageNumerator = r / averageDailyReturnPercentage;
        var rrStandardDeviation = averagePercentageNumerator;

        // Between-record term: each record's squared distance from the range's average trade,
        // weighted by that record's trade count. A record whose average is null makes the lambda
        // return null, and the nullable Sum skips it.
        var sequenceMultiply = rawFilteredStatistics.Sum(statistic =>
        {
            var averageTradeAll = CalculateAverageTradeAll(statistic.AsArray());
            var averageTradeAllFiltered = CalculateAverageTradeAll(rawFilteredStatistics);
            var powerOfAverageTradeAndRawStatisticsAverageTrade =
                DecimalPow(averageTradeAll - averageTradeAllFiltered);
            var totalTradesAllStatic = CalculateTotalTradesAll(statistic.AsArray());
            var multiplicationOfStatisticsData =
                powerOfAverageTradeAndRawStatisticsAverageTrade * totalTradesAllStatic;
            return multiplicationOfStatisticsData;
        });

        var sequenceDivision = sequenceMultiply / totalTradesAll;
        var sequenceAddition = rrStandardDeviation + sequenceDivision;

        if (sequenceAddition.Equals(decimal.Zero))
        {
            return default;
        }

        var averageTradeAll1 = CalculateAverageTradeAll(rawFilteredStatistics);
        var sequenceRoot = DecimalSqrt(sequenceAddition);
        var division = averageTradeAll1 / sequenceRoot;
        var s = division;

        if (s is null)
        {
            return default;
        }
        else
        {
            // The ratio is rounded to two decimals, with halves rounded away from zero.
            return Math.Round(s.Value, 2, MidpointRounding.AwayFromZero);
        }
    }

    /// <summary>
    /// Converts through double because decimal has no square root, so the result has only double
    /// precision. Null passes through as null.
    /// </summary>
    private decimal? DecimalSqrt(decimal? value)
    {
        if (value is null)
        {
            return default;
        }

        return (decimal)Math.Sqrt((double)value.Value);
    }

    /// <summary>
    /// Squares the value. Null stays null, so missing averages drop out of the nullable sums that
    /// use this.
    /// </summary>
    private decimal? DecimalPow(decimal? value)
    {
        if (value is null)
        {
            return default;
        }

        return value.Value * value.Value;
    }

    /// <summary>
    /// Both bounds are inclusive and are compared against the full Date values, so a ToDate at
    /// midnight excludes records later on that day. With a null period the input array itself is
    /// returned.
    /// </summary>
    private ISymbolDayStatistic[] GetRawFilteredStatistics(ISymbolDayStatistic[] rawAllStatistics, IPeriod? period)
    {
        return PeriodIsNotNullOrEmpty(period)
            ? rawAllStatistics.Where(statistic => statistic.Date >= period.FromDate && statistic.Date <= period.ToDate)
                .ToArray()
            : rawAllStatistics;
    }

    /// <summary>
    /// Replays the balance day by day from the balance at the period start, tracks the highest
    /// balance seen, and keeps the largest fall below that peak as a percentage. Example: a
    /// starting balance of 1000 and daily net profits of +100, -220 and +50 give balances of 1100
    /// (new peak), 880 (20% drawdown) and 930 (15.45%), so the result is 20.00.
    /// </summary>
    private decimal? CalculateMaxBalanceDrawdown(IEnumerable<ISymbolDayStatistic> rawFilteredStatistics,
        IEnumerable<ISymbolDayStatistic> rawAllStatistics, decimal startingBalance, IPeriod? period,
        Func<IEnumerable<ISymbolDayStatistic>, decimal?> calculateNetProfit)
    {
        // A period shorter than one day gives null.
        if (PeriodIsNotNullOrEmpty(period) && (period.ToDate - period.FromDate).TotalDays < 1)
        {
            return default;
        }

        var startingBalanceToUse = startingBalance;

        // The profit of every record before FromDate is added to the starting balance, so the
        // replay begins from the balance held at the period start. A null pre-period profit makes
        // the whole result null.
        if (PeriodIsNotNullOrEmpty(period))
        {
            var beforeStatistics =
                rawAllStatistics.Where(statistic => statistic.Date < period.FromDate);
            var statisticsBalance = calculateNetProfit(beforeStatistics);
            if (statisticsBalance != null)
            {
                startingBalanceToUse += statisticsBalance.Value;
            }
            else
            {
                return default;
            }
        }

        var peak = startingBalanceToUse;
        var balance = startingBalanceToUse;
        var maxDrawdown = 0m;
        var statisticsOrderedAscByDate = rawFilteredStatistics.OrderBy(s => s.Date);
        // Grouping by calendar day means that several records on one date move the balance once,
        // by their combined net profit.
        foreach (var dailyData in statisticsOrderedAscByDate.GroupBy(statistic => statistic.Date.Date))
        {
            var netProfitPerDayValue = calculateNetProfit(dailyData);
            if (netProfitPerDayValue is null)
            {
                return default;
            }

            balance += netProfitPerDayValue.Value;

            // Reaching or passing the peak raises it, and no drawdown is measured for that day.
            if (balance >= peak)
            {
                peak = balance;
                continue;
            }

            // Guards the division below. The peak only rises from the starting balance, so it can
            // be zero only when the balance at the period start is zero or less.
            if (peak.Equals(decimal.Zero))
            {
                return default;
            }

            // Percentage below the peak. For example, a balance of 880 against a peak of 1100
            // gives (1 - 0.8) × 100 = 20.
            var temp = (decimal.One - balance / peak) * 100;

            // With a positive peak, a negative balance would give more than 100 percent, so the
            // value is capped at 100.
            if (temp > 100)
            {
                temp = 100;
            }

            maxDrawdown = maxDrawdown > temp ? maxDrawdown : temp;
        }

        // A range whose balance never falls below its peak returns 0.
        return Math.Round(maxDrawdown, 2, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// Tests only for null. NotNullWhen(true) lets the compiler treat period as non-null wherever
    /// this returns true, which is why callers read FromDate and ToDate without further checks.
    /// </summary>
    private static bool PeriodIsNotNullOrEmpty([System.Diagnostics.CodeAnalysis.NotNullWhen(true)] IPeriod? period)
    {
        return period is not null;
    }

    private decimal? CalculateUsdVolumeTradedShort(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic => statistic.UsdVolumeTradedShort);
    }

    private decimal? CalculateUsdVolumeTradedLong(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic => statistic.UsdVolumeTradedLong);
    }

    /// <summary>
    /// Adds both sides and rounds the sum to two decimals; the single-side totals are returned
    /// unrounded.
    /// </summary>
    private decimal? CalculateUsdVolumeTradedAll(ISymbolDayStatistic[] rawStatistics)
    {
        var calculateUsdVolumeTradedLong = CalculateUsdVolumeTradedLong(rawStatistics);
        var calculateUsdVolumeTradedShort = CalculateUsdVolumeTradedShort(rawStatistics);
        var x = calculateUsdVolumeTradedLong + calculateUsdVolumeTradedShort;

        if (x is null)
        {
            return default;
        }

        return Math.Round(x.Value, 2, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// Trade-weighted mean of the records' average durations: each average is multiplied by that
    /// record's short trade count before dividing by the total. Example: 60 s over 2 trades and 120
    /// s over 1 trade give (120 + 120) / 3 = 80 s. No trades gives 0.
    /// </summary>
    private decimal? CalculateAverageTradeDurationShortInSeconds(ISymbolDayStatistic[] rawStatistics)
    {
        var totalTradesShort = CalculateTotalTradesShort(rawStatistics);

        if (totalTradesShort == 0m)
        {
            return 0m;
        }

        var sum = rawStatistics.Sum(s => s.AverageTradeDurationShortInSeconds * (s.WinningTradesShort + s.LosingTradesShort));

        // A null total is not equal to 0m, so it gets past the first check and is caught here.
        if (totalTradesShort is null)
        {
            return default;
        }

        return sum / totalTradesShort.Value;
    }

    private decimal? CalculateAverageTradeDurationLongInSeconds(ISymbolDayStatistic[] rawStatistics)
    {
        var totalTradesLong = CalculateTotalTradesLong(rawStatistics);

        if (totalTradesLong == 0m)
        {
            return 0m;
        }

        var sum = rawStatistics.Sum(s => s.AverageTradeDurationLongInSeconds * (s.WinningTradesLong + s.LosingTradesLong));

        if (totalTradesLong is null)
        {
            return default;
        }

        return sum / totalTradesLong.Value;
    }

    /// <summary>
    /// Weights each record's long and short averages by their own trade counts, then divides by the
    /// total trade count across both sides.
    /// </summary>
    private decimal? CalculateAverageTradeDurationAllInSeconds(ISymbolDayStatistic[] rawStatistics)
    {
        var totalTradesAll = CalculateTotalTradesAll(rawStatistics);

        if (totalTradesAll == 0m)
        {
            return 0m;
        }

        var sum = rawStatistics.Sum(s =>
            s.AverageTradeDurationLongInSeconds * (s.WinningTradesLong + s.LosingTradesLong) +
            s.AverageTradeDurationShortInSeconds * (s.WinningTradesShort + s.LosingTradesShort));

        if (totalTradesAll is null)
        {
            return default;
        }

        return sum / totalTradesAll.Value;
    }

    /// <summary>
    /// Divides total short pips, already rounded to two decimals, by the number of short trades.
    /// Unlike the duration averages, no trades gives null rather than 0.
    /// </summary>
    private decimal? CalculateAveragePipsWonPerTradeShort(ISymbolDayStatistic[] rawStatistics)
    {
        var totalTrades = CalculateTotalTradesShort(rawStatistics);
        if (totalTrades.Equals(decimal.Zero))
        {
            return default;
        }

        var totalPipsWonLong = CalculateTotalPipsWonShort(rawStatistics);
        var divider = totalTrades;

        if (totalPipsWonLong is null || divider is null)
        {
            return default;
        }

        return totalPipsWonLong.Value / divider.Value;
    }

    private decimal? CalculateAveragePipsWonPerTradeLong(ISymbolDayStatistic[] rawStatistics)
    {
        var totalTrades = CalculateTotalTradesLong(rawStatistics);
        if (totalTrades.Equals(decimal.Zero))
        {
            return default;
        }

        var totalPipsWonLong = CalculateTotalPipsWonLong(rawStatistics);
        var divider = totalTrades;

        if (totalPipsWonLong is null || divider is null)
        {
            return default;
        }

        return totalPipsWonLong.Value / divider.Value;
    }

    /// <summary>
    /// Pips per trade across both sides; the quotient itself is not rounded.
    /// </summary>
    private decimal? CalculateAveragePipsWonPerTradeAll(ISymbolDayStatistic[] rawStatistics)
    {
        var totalTrades = CalculateTotalTradesAll(rawStatistics);
        if (totalTrades.Equals(decimal.Zero))
        {
            return default;
        }

        var totalPipsWonLong = CalculateTotalPipsWonAll(rawStatistics);
        var divider = totalTrades;

        if (totalPipsWonLong is null || divider is null)
        {
            return default;
        }

        return totalPipsWonLong.Value / divider.Value;
    }

    /// <summary>
    /// Pip totals are rounded to two decimals, with halves rounded away from zero.
    /// </summary>
    private decimal? CalculateTotalPipsWonShort(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return Math.Round(rawStatistics.Sum(statistic => statistic.TotalPipsWonShort), 2, MidpointRounding.AwayFromZero);
    }

    private decimal? CalculateTotalPipsWonLong(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return Math.Round(rawStatistics.Sum(statistic => statistic.TotalPipsWonLong), 2, MidpointRounding.AwayFromZero);
    }

    private decimal? CalculateTotalPipsWonAll(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return Math.Round(rawStatistics.Sum(statistic => statistic.TotalPipsWonLong + statistic.TotalPipsWonShort), 2, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// Average short result per trade: net short profit divided by the short trade count. For
    /// example, 300 over 4 trades gives 75. No short trades gives null.
    /// </summary>
    private decimal? CalculateAverageTradeShort(ISymbolDayStatistic[] rawStatistics)
    {
        var totalTrades = CalculateTotalTradesShort(rawStatistics);
        if (totalTrades.Equals(decimal.Zero))
        {
            return default;
        }

        var commissionShort = CalculateNetProfitShort(rawStatistics);
        var divider = totalTrades;

        if (commissionShort is null || divider is null)
        {
            return default;
        }

        return commissionShort.Value / divider.Value;
    }

    private decimal? CalculateAverageTradeLong(ISymbolDayStatistic[] rawStatistics)
    {
        var totalTrades = CalculateTotalTradesLong(rawStatistics);
        if (totalTrades.Equals(decimal.Zero))
        {
            return default;
        }

        var commissionShort = CalculateNetProfitLong(rawStatistics);
        var divider = totalTrades;

        if (commissionShort is null || divider is null)
        {
            return default;
        }

        return commissionShort.Value / divider.Value;
    }

    /// <summary>
    /// This overall average also feeds the Sharpe and Sortino figures, both as each record's own
    /// average and as the range average.
    /// </summary>
    private decimal? CalculateAverageTradeAll(ISymbolDayStatistic[] rawStatistics)
    {
        var totalTrades = CalculateTotalTradesAll(rawStatistics);
        if (totalTrades.Equals(decimal.Zero))
        {
            return default;
        }

        var commissionShort = CalculateNetProfitAll(rawStatistics);
        var divider = totalTrades;

        if (commissionShort is null || divider is null)
        {
            return default;
        }

        return commissionShort.Value / divider.Value;
    }

    /// <summary>
    /// Takes the minimum across records, so the lowest recorded value is reported.
    /// </summary>
    private decimal? CalculateLargestLosingTradeShort(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Min(statistic => statistic.LargestLosingTradeShort);
    }

    private decimal? CalculateLargestLosingTradeLong(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Min(statistic => statistic.LargestLosingTradeLong);
    }

    /// <summary>
    /// Picks the lower of each record's long and short values, then the minimum of those across all
    /// records.
    /// </summary>
    private decimal? CalculateLargestLosingTradeAll(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Min(statistic =>
            statistic.LargestLosingTradeLong < statistic.LargestLosingTradeShort
                ? statistic.LargestLosingTradeLong
                : statistic.LargestLosingTradeShort);
    }

    private decimal? CalculateLosingTradesShort(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic => statistic.LosingTradesShort);
    }

    private decimal? CalculateLosingTradesLong(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic => statistic.LosingTradesLong);
    }

    private decimal? CalculateLosingTradesAll(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic => statistic.LosingTradesLong + statistic.LosingTradesShort);
    }

    private decimal? CalculateLargestWinningTradeShort(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Max(statistic => statistic.LargestWinningTradeShort);
    }

    private decimal? CalculateLargestWinningTradeLong(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Max(statistic => statistic.LargestWinningTradeLong);
    }

    /// <summary>
    /// Picks the higher of each record's long and short values, then the maximum of those across
    /// all records.
    /// </summary>
    private decimal? CalculateLargestWinningTradeAll(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Max(statistic =>
            statistic.LargestWinningTradeLong > statistic.LargestWinningTradeShort
                ? statistic.LargestWinningTradeLong
                : statistic.LargestWinningTradeShort);
    }

    private decimal? CalculateWinningTradesShort(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic => statistic.WinningTradesShort);
    }

    private decimal? CalculateWinningTradesLong(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic => statistic.WinningTradesLong);
    }

    private decimal? CalculateWinningTradesAll(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic => statistic.WinningTradesLong + statistic.WinningTradesShort);
    }

    /// <summary>
    /// A trade count is the number of winning trades plus losing trades. The averages and the
    /// Sharpe figure divide by these totals.
    /// </summary>
    private decimal? CalculateTotalTradesShort(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic => statistic.WinningTradesShort + statistic.LosingTradesShort);
    }


    private decimal? CalculateTotalTradesLong(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic => statistic.WinningTradesLong + statistic.LosingTradesLong);
    }

    private decimal? CalculateTotalTradesAll(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic =>
            statistic.WinningTradesLong + statistic.LosingTradesLong + statistic.WinningTradesShort +
            statistic.LosingTradesShort);
    }


    private decimal? CalculateCommissionShort(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic => statistic.CommissionShort);
    }

    private decimal? CalculateCommissionLong(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic => statistic.CommissionLong);
    }

    /// <summary>
    /// Plain sum of both sides, with no rounding.
    /// </summary>
    private decimal? CalculateCommissionAll(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic => statistic.CommissionLong + statistic.CommissionShort);
    }

    /// <summary>
    /// Gross short gains divided by gross short losses, then negated so that a negative loss sum
    /// gives a positive factor. For example, 500 against -250 gives 500 / -250 × -1 = 2. No losses
    /// gives null.
    /// </summary>
    private decimal? CalculateProfitFactorShort(ISymbolDayStatistic[] rawStatistics)
    {
        var denominator = rawStatistics.Sum(statistic => statistic.NegativeNetProfitShort);

        if (denominator.Equals(decimal.Zero))
        {
            return default;
        }

        return rawStatistics.Sum(statistic => statistic.PositiveNetProfitShort) / denominator * -1;
    }

    private decimal? CalculateProfitFactorLong(ISymbolDayStatistic[] rawStatistics)
    {
        var denominator = rawStatistics.Sum(statistic => statistic.NegativeNetProfitLong);

        if (denominator.Equals(decimal.Zero))
        {
            return default;
        }

        return rawStatistics.Sum(statistic => statistic.PositiveNetProfitLong) / denominator * -1;
    }

    /// <summary>
    /// The same ratio, with gains and losses pooled over both sides.
    /// </summary>
    private decimal? CalculateProfitFactorAll(ISymbolDayStatistic[] rawStatistics)
    {
        var denominator = rawStatistics.Sum(statistic => statistic.NegativeNetProfitLong + statistic.NegativeNetProfitShort);

        if (denominator.Equals(decimal.Zero))
        {
            return default;
        }

        return rawStatistics.Sum(statistic => statistic.PositiveNetProfitLong + statistic.PositiveNetProfitShort) /
               denominator * -1;
    }

    /// <summary>
    /// Net profit is the positive part plus the negative part. The drawdown replay passes these
    /// helpers in as each day's change to the balance.
    /// </summary>
    private decimal? CalculateNetProfitShort(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic => statistic.PositiveNetProfitShort + statistic.NegativeNetProfitShort);
    }

    private decimal? CalculateNetProfitLong(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic => statistic.PositiveNetProfitLong + statistic.NegativeNetProfitLong);
    }

    private decimal? CalculateNetProfitAll(IEnumerable<ISymbolDayStatistic> rawStatistics)
    {
        return rawStatistics.Sum(statistic =>
            statistic.PositiveNetProfitLong + statistic.NegativeNetProfitLong + statistic.PositiveNetProfitShort +
            statistic.NegativeNetProfitShort);
    }
}
