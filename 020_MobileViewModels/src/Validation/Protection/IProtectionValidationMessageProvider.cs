/*
 * Supplies stop-loss and take-profit validation messages that vary by trade side and by whether
 * the order is market; the minimum-distance messages also take an optional distance.
 */
namespace Mobile.ViewModels.Validation.Protection
{
  using Common.Domain;

  public interface IProtectionValidationMessageProvider
  {
    string GetStopLossMaximumValueErrorMessage(TradeSide tradeSide, bool isMarket);

    string GetMinimumDistanceForStopLossErrorMessage(decimal? minDistance, TradeSide tradeSide, bool isMarket);

    string GetTakeProfitMinimumValueErrorMessage(TradeSide tradeSide, bool isMarket);

    string GetMinimumDistanceForTakeProfitErrorMessage(decimal? minDistance, TradeSide tradeSide, bool isMarket);
  }
}
