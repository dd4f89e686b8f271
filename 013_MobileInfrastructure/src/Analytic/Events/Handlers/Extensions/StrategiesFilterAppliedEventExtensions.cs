using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.Extensions
{
  /// <summary>
  /// Turns each filter in a StrategiesFilterAppliedEvent into a short analytic label. "null" stands
  /// for the Null option. "unknown" covers any unlisted enum value, so these methods never throw.
  /// </summary>
  public static class StrategiesFilterAppliedEventExtensions
  {
    /// <summary>
    /// The account type label is the lower-case member name: Demo gives "demo" and Live gives
    /// "live".
    /// </summary>
    public static string GetFormattedAccountType(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent) =>
      strategiesFilterAppliedEvent.AccountType switch
      {
        StrategyProviderAccountType.Null => "null",
        StrategyProviderAccountType.Demo => "demo",
        StrategyProviderAccountType.Live => "live",
        _ => "unknown",
      };

    /// <summary>
    /// Age thresholds become "&gt; N" labels. For example, GreaterThanThreeMonths gives "&gt; 3
    /// months".
    /// </summary>
    public static string GetFormattedAge(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent) =>
      strategiesFilterAppliedEvent.Age switch
      {
        StrategyAge.Null => "null",
        StrategyAge.GreaterThanOneWeek => "> 1 week",
        StrategyAge.GreaterThanOneMonth => "> 1 month",
        StrategyAge.GreaterThanThreeMonths => "> 3 months",
        StrategyAge.GreaterThanSixMonths => "> 6 months",
        StrategyAge.GreaterThanOneYear => "> 1 year",
        _ => "unknown",
      };

    public static string GetFormattedRoiPeriod(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent) =>
      strategiesFilterAppliedEvent.RoiPeriod switch
      {
        Domain.Copy.Roi.StrategyRoiPeriod.Null => "null",
        Domain.Copy.Roi.StrategyRoiPeriod.LessThanOneWeek => "> 1 week",
        Domain.Copy.Roi.StrategyRoiPeriod.LessThanOneMonth => "> 1 month",
        Domain.Copy.Roi.StrategyRoiPeriod.LessThanThreeMonths => "> 3 months",
        Domain.Copy.Roi.StrategyRoiPeriod.LessThanSixMonths => "> 6 months",
        Domain.Copy.Roi.StrategyRoiPeriod.LessThanOneYear => "> 1 year",
        _ => "unknown",
      };

    /// <summary>
    /// ROI thresholds are percentages. For example, GreaterThanFifteen gives "&gt; 15%".
    /// </summary>
    public static string GetFormattedRoi(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent) =>
      strategiesFilterAppliedEvent.Roi switch
      {
        StrategyRoi.Null => "null",
        StrategyRoi.GreaterThanZero => "> 0%",
        StrategyRoi.GreaterThanFive => "> 5%",
        StrategyRoi.GreaterThanTen => "> 10%",
        StrategyRoi.GreaterThanFifteen => "> 15%",
        StrategyRoi.GreaterThanTwentyFive => "> 25%",
        StrategyRoi.GreaterThanFifty => "> 50%",
        _ => "unknown",
      };

    /// <summary>
    /// Follower thresholds are plain counts. For example, GreaterThanTwoHundredFifty gives "&gt;
    /// 250".
    /// </summary>
    public static string GetFormattedFollowersAmount(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent) =>
      strategiesFilterAppliedEvent.FollowersAmount switch
      {
        StrategyFollowersAmount.Null => "null",
        StrategyFollowersAmount.GreaterThanTen => "> 10",
        StrategyFollowersAmount.GreaterThanFifty => "> 50",
        StrategyFollowersAmount.GreaterThanOneHundred => "> 100",
        StrategyFollowersAmount.GreaterThanTwoHundredFifty => "> 250",
        StrategyFollowersAmount.GreaterThanFiveHundred => "> 500",
        _ => "unknown",
      };

    /// <summary>
    /// Fund thresholds use k for thousands and M for millions. GreaterThanFiftyK gives "&gt; 50k"
    /// and GreaterThanOneM gives "&gt; 1M".
    /// </summary>
    public static string GetFormattedFundsInManagement(this StrategiesFilterAppliedEvent strategiesFilterAppliedEvent) =>
      strategiesFilterAppliedEvent.FundsInManagement switch
      {
        StrategyFundsInManagement.Null => "null",
        StrategyFundsInManagement.GreaterThanOneK => "> 1k",
        StrategyFundsInManagement.GreaterThanTenK => "> 10k",
        StrategyFundsInManagement.GreaterThanFiftyK => "> 50k",
        StrategyFundsInManagement.GreaterThanOneHundredK => "> 100k",
        StrategyFundsInManagement.GreaterThanFiveHundredK => "> 500k",
        StrategyFundsInManagement.GreaterThanOneM => "> 1M",
        _ => "unknown",
      };
  }
}
