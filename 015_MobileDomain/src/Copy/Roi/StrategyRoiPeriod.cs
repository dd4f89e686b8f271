/*
 * Lists Roi periods, from All (0, the default) through TwoYears (7).
 */
namespace Mobile.Domain.Copy.Roi
{
    public enum StrategyRoiPeriod
    {
        All,
        OneDay,
        OneWeek,
        OneMonth,
        ThreeMonths,
        SixMonths,
        OneYear,
        TwoYears
    }
}
