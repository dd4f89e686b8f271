/*
 * Lists minimum Roi filter thresholds, from Any (0, the default) up to MoreThanFiftyPercents (6).
 */
namespace Mobile.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyRoi
    {
        Any,
        MoreThanZeroPercent,
        MoreThanFivePercents,
        MoreThanTenPercents,
        MoreThanFifteenPercents,
        MoreThanTwentyFiveFivePercents,
        MoreThanFiftyPercents
    }
}
