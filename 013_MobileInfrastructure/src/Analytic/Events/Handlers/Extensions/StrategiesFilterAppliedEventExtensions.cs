/*
 * Turns each filter option of a StrategiesFilterAppliedEvent into the text sent with analytics.
 * Each method switches on one property. The broadest option (All, Any or FromZero) becomes the
 * literal text "null", and the thresholds become short labels such as "> 10%" or "> 1k". Any enum
 * value not listed falls back to "unknown" instead of throwing.
 */
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.Extensions
{
  public static class StrategiesFilterAppliedEventExtensions
  {
    /// <summary>
    /// Demo and Live become the lowercase strings "demo" and "live".
    /// </summary>
    public static string GetFormattedAccountType(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent) =>
      strategiesFilterAppliedEvent.AccountType switch
      {
        StrategyProviderAccountType.All => "null",
        StrategyProviderAccountType.Demo => "demo",
        StrategyProviderAccountType.Live => "live",
        _ => "unknown",
      };

    /// <summary>
    /// For example, StrategyAge.MoreThanThreeMonths yields "&gt; 3 months".
    /// </summary>
    public static string GetFormattedAge(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent) =>
      strategiesFilterAppliedEvent.Age switch
      {
        StrategyAge.Any => "null",
        StrategyAge.MoreThanOneWeek => "> 1 week",
        StrategyAge.MoreThanOneMonth => "> 1 month",
        StrategyAge.MoreThanThreeMonths => "> 3 months",
        StrategyAge.MoreThanSixMonths => "> 6 months",
        StrategyAge.MoreThanOneYear => "> 1 year",
        _ => "unknown",
      };

    /// <summary>
    /// No using directive imports StrategyRoiPeriod, so its cases are written with a
    /// namespace-qualified name.
    /// </summary>
    public static string GetFormattedRoiPeriod(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent) =>
      strategiesFilterAppliedEvent.RoiPeriod switch
      {
        Domain.Copy.Roi.StrategyRoiPeriod.All => "null",
        Domain.Copy.Roi.StrategyRoiPeriod.OneWeek => "> 1 week",
        Domain.Copy.Roi.StrategyRoiPeriod.OneMonth => "> 1 month",
        Domain.Copy.Roi.StrategyRoiPeriod.ThreeMonths => "> 3 months",
        Domain.Copy.Roi.StrategyRoiPeriod.SixMonths => "> 6 months",
        Domain.Copy.Roi.StrategyRoiPeriod.OneYear => "> 1 year",
        _ => "unknown",
      };

    /// <summary>
    /// The label shows the percentage threshold, so MoreThanFifteenPercents becomes "&gt; 15%".
    /// </summary>
    public static string GetFormattedRoi(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent) =>
      strategiesFilterAppliedEvent.Roi switch
      {
        StrategyRoi.Any => "null",
        StrategyRoi.MoreThanZeroPercent => "> 0%",
        StrategyRoi.MoreThanFivePercents => "> 5%",
        StrategyRoi.MoreThanTenPercents => "> 10%",
        StrategyRoi.MoreThanFifteenPercents => "> 15%",
        StrategyRoi.MoreThanTwentyFiveFivePercents => "> 25%",
        StrategyRoi.MoreThanFiftyPercents => "> 50%",
        _ => "unknown",
      };

    /// <summary>
    /// The options are lower bounds: FromFifty becomes "&gt; 50" and FromZero becomes "null".
    /// </summary>
    public static string GetFormattedFollowersAmount(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent) =>
      strategiesFilterAppliedEvent.FollowersAmount switch
      {
        StrategyFollowersAmount.FromZero => "null",
        StrategyFollowersAmount.FromTen => "> 10",
        StrategyFollowersAmount.FromFifty => "> 50",
        StrategyFollowersAmount.FromOneHundred => "> 100",
        StrategyFollowersAmount.FromTwoHundredAndFifty => "> 250",
        StrategyFollowersAmount.FromFiveHundred => "> 500",
        _ => "unknown",
      };

    /// <summary>
    /// The labels use k and M suffixes, so FromFiftyThousand becomes "&gt; 50k" and FromOneMillion
    /// becomes "&gt; 1M".
    /// </summary>
    public static string GetFormattedFundsInManagement(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent) =>
      strategiesFilterAppliedEvent.FundsInManagement switch
      {
        StrategyFundsInManagement.FromZero => "null",
        StrategyFundsInManagement.FromOneThousand => "> 1k",
        StrategyFundsInManagement.FromTenThousand => "> 10k",
        StrategyFundsInManagement.FromFiftyThousand => "> 50k",
        StrategyFundsInManagement.FromOneHundredThousand => "> 100k",
        StrategyFundsInManagement.FromFiveHundredThousand => "> 500k",
        StrategyFundsInManagement.FromOneMillion => "> 1M",
        _ => "unknown",
      };
  }
}
