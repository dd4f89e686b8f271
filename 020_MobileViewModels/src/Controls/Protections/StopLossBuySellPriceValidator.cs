/*
 * Checks a stop loss price against the plain stop loss limit and, when the guaranteed option is
 * on, against the guaranteed limit too. It returns a localized message naming the broken limit, or
 * null if the price passes.
 */
using Common.Domain;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Controls.Protections
{
    public class StopLossBuySellPriceValidator : IStopLossBuySellPriceValidator
    {
        public string GetErrorOrNull(TradeSide tradeSide, bool isGuaranteedStopLoss, decimal price,
            decimal guaranteedStopLossLimit, decimal stopLossLimit)
        {
            var priceLimit = GetPriceLimit(tradeSide, isGuaranteedStopLoss, price, guaranteedStopLossLimit, stopLossLimit);
            return priceLimit != null ? GetErrorMessage(tradeSide, priceLimit.Value) : null;
        }

        private static string GetErrorMessage(TradeSide tradeSide, decimal priceLimit)
        {
            return tradeSide == TradeSide.Buy
                ? string.Format(MobileStrings.ModifyPositionStopLossBuyValidationError_0, priceLimit)
                : string.Format(MobileStrings.ModifyPositionStopLossSellValidationError_0, priceLimit);
        }

        private static decimal? GetPriceLimit(TradeSide tradeSide, bool isGuaranteedStopLoss, decimal price,
            decimal guaranteedStopLossLimit, decimal stopLossLimit)
        {
            // A buy fails at or above the limit and a sell at or below it, so equal prices fail.
            var isStopLossError = tradeSide == TradeSide.Buy
                ? price >= stopLossLimit
                : price <= stopLossLimit;
            // When isGuaranteedStopLoss is false, the guaranteed limit is ignored entirely.
            var isGuaranteedStopLossError = isGuaranteedStopLoss &&
                                            (tradeSide == TradeSide.Buy
                                                ? price >= guaranteedStopLossLimit
                                                : price <= guaranteedStopLossLimit);
            // When both limits are broken a single limit is reported, the stricter of the two: the
            // smaller for a buy and the larger for a sell.
            if (isStopLossError && isGuaranteedStopLossError)
            {
                // Example: a buy with stop loss limit 1.1000 and guaranteed limit 1.0950. Price
                // 1.1010 breaks both limits, so 1.0950 is reported. Price 1.0970 breaks only the
                // guaranteed limit, so 1.0950 comes from the branch below.
                return tradeSide == TradeSide.Buy
                    ? System.Math.Min(guaranteedStopLossLimit, stopLossLimit)
                    : System.Math.Max(guaranteedStopLossLimit, stopLossLimit);
            }
            if (isStopLossError)
            {
                return stopLossLimit;
            }
            if (isGuaranteedStopLossError)
            {
                return guaranteedStopLossLimit;
            }

            // Null means the price passes every check, so GetErrorOrNull returns null.
            return null;
        }
    }
}
