/*
 * Lists minimum follower-count thresholds, from FromZero (0, the default) up to FromFiveHundred.
 */
namespace Mobile.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyFollowersAmount
    {
        FromZero,
        FromTen,
        FromFifty,
        FromOneHundred,
        FromTwoHundredAndFifty,
        FromFiveHundred,
    }
}
