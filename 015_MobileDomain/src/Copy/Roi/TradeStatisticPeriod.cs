/*
 * Statistic periods that share names and values 0 to 6 with StrategyRoiPeriod, which adds TwoYears
 * as 7.
 */
namespace Mobile.Domain.Copy.Roi
{
    public enum TradeStatisticPeriod
    {
        All,
        OneDay,
        OneWeek,
        OneMonth,
        ThreeMonths,
        SixMonths,
        OneYear
    }
}
