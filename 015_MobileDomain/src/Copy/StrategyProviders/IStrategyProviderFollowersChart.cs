/*
 * Declares follower-count chart data for a strategy provider. A chart is a read-only list of
 * per-day counts; a monthly-average point type is declared alongside.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProviderFollowersChart
    {
        IReadOnlyList<IStrategyProviderFollowersChartDay> Days { get; }
    }

    public interface IStrategyProviderFollowersChartDay
    {
        DateTime DayUtc { get; }
        long FollowersCount { get; }
    }

    /// <summary>
    /// The chart exposes Days only; this month type carries an average count rather than a per-day
    /// count.
    /// </summary>
    public interface IStrategyProviderFollowersChartMonth
    {
        DateTime MonthInUtc { get; }
        long FollowersAverageCount { get; }
    }
}
