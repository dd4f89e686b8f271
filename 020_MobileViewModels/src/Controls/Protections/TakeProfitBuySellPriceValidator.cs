/*
 * Checks a take profit price against a single limit from a value source. It returns a localized
 * buy or sell message containing that limit, or null if the price passes.
 */
using Common.Domain;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Controls.Protections
{
    public class TakeProfitBuySellPriceValidator : ITakeProfitBuySellPriceValidator
    {
        public string GetErrorOrNull(TradeSide tradeSide, decimal price, decimal priceLimitFromValueSource)
        {
            var priceLimit = GetPriceLimit(tradeSide, price, priceLimitFromValueSource);
            return priceLimit != null ? GetErrorMessage(tradeSide, priceLimit.Value) : null;
        }

        private static string GetErrorMessage(TradeSide tradeSide, decimal priceLimit)
        {
            return tradeSide == TradeSide.Buy
                ? string.Format(MobileStrings.ModifyPositionTakeProfitBuyValidationError_0, priceLimit)
                : string.Format(MobileStrings.ModifyPositionTakeProfitSellValidationError_0, priceLimit);
        }

        private static decimal? GetPriceLimit(TradeSide tradeSide, decimal price, decimal priceLimit)
        {
            // The direction is the opposite of the stop loss check: a buy fails at or below the
            // limit and a sell at or above it. For a buy with limit 1.2000, price 1.2000 fails and
            // 1.2001 passes.
            var isTakeProfitError = tradeSide == TradeSide.Buy
                ? price <= priceLimit
                : price >= priceLimit;
            return isTakeProfitError ? priceLimit : (decimal?)null;
        }
    }
}
