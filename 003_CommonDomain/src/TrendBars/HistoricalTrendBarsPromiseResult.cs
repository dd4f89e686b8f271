/*
 * Result of a historical trend-bar request: a success flag passed to PromiseResult, the bars, and
 * any live bars not yet aggregated, which default to an empty array.
 */
using Common.Domain.Promises;

namespace Common.Domain.TrendBars
{
    public class HistoricalTrendBarsPromiseResult : PromiseResult
    {
        public HistoricalTrendBarsPromiseResult(bool succeed, TrendBar[] trendBars)
            : this(succeed, trendBars, new TrendBar[0])
        {
        }

        public HistoricalTrendBarsPromiseResult(bool succeed, TrendBar[] trendBars, TrendBar[] notAggregatedLiveTrendBars)
            : base(succeed)
        {
            TrendBars = trendBars;
            NotAggregatedLiveTrendBars = notAggregatedLiveTrendBars;
        }

        public TrendBar[] TrendBars { get; private set; }

        public TrendBar[] NotAggregatedLiveTrendBars { get; private set; }

        /// <summary>
        /// One shared failed result whose two bar sets are both empty arrays.
        /// </summary>
        public static readonly HistoricalTrendBarsPromiseResult Failure = new HistoricalTrendBarsPromiseResult(false, new TrendBar[0]);
    }
}
