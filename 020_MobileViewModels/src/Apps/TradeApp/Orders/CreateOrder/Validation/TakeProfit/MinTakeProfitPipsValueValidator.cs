/*
 * Decides whether a take-profit pips value is below the required minimum, and formats the matching
 * localized message with the current side and with the market flag fixed at construction.
 */
using Common.Domain;
using Mobile.Domain.Context;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    public class MinTakeProfitPipsValueValidator : IMinTakeProfitPipsValueValidator
    {
        readonly bool _isMarket;
        readonly IProtectionValidationMessageProvider _protectionValidationMessageProvider;
        readonly IContext<TradeSide> _tradeSideContext;

        public MinTakeProfitPipsValueValidator(IContext<TradeSide> tradeSideContext, bool isMarket,
            IProtectionValidationMessageProvider protectionValidationMessageProvider)
        {
            _tradeSideContext = tradeSideContext;
            _isMarket = isMarket;
            _protectionValidationMessageProvider = protectionValidationMessageProvider;
        }

        public string GetErrorMessage(decimal? minTakeProfitDistance)
        {
            return _protectionValidationMessageProvider.GetMinimumDistanceForTakeProfitErrorMessage(minTakeProfitDistance, _tradeSideContext.Value, _isMarket);
        }

        /// <summary>
        /// A null minimum means no error. Otherwise, pips strictly below the minimum fail: 5 pips
        /// against a minimum of 8 is an error, while 8 passes.
        /// </summary>
        public bool HasError(decimal pipsValue, decimal? minPipsValue)
        {
            return minPipsValue != null && pipsValue < minPipsValue;
        }
    }
}
