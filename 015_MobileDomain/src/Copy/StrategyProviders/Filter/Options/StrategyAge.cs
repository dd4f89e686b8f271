/*
 * Lists minimum strategy ages for filtering; Any is 0 and the default.
 */
namespace Mobile.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyAge
    {
        Any,
        MoreThanOneWeek,
        MoreThanOneMonth,
        MoreThanThreeMonths,
        MoreThanSixMonths,
        MoreThanOneYear
    }
}
