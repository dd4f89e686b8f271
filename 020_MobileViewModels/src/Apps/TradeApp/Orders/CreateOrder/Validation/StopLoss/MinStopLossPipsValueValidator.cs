/*
 * Checks a stop-loss pips value against the regular minimum distance and, when the stop is
 * guaranteed, against the guaranteed minimum as well. It then builds the localized error text.
 * GetErrorOrNull runs both checks; on any failure, GetErrorMessage repeats them to pick the
 * distance to show. The side is read from the context when the message is built, while the market
 * flag is fixed at construction.
 */
using System;
using Common.Domain;
using Mobile.Domain.Context;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    public class MinStopLossPipsValueValidator : IMinStopLossPipsValueValidator
    {
        readonly bool _isMarket;
        readonly IProtectionValidationMessageProvider _protectionValidationMessageProvider;
        readonly IContext<TradeSide> _tradeSideContext;

        public MinStopLossPipsValueValidator(IContext<TradeSide> tradeSideContext, bool isMarket,
            IProtectionValidationMessageProvider protectionValidationMessageProvider)
        {
            _tradeSideContext = tradeSideContext;
            _isMarket = isMarket;
            _protectionValidationMessageProvider = protectionValidationMessageProvider;
        }

        public string GetErrorOrNull(bool isGuaranteedStopLoss, decimal pipsValue,
            decimal? minGuaranteedStopLossDistance,
            decimal? minStopLossDistance)
        {
            if (HasErrorGuaranteedStopLoss(isGuaranteedStopLoss, pipsValue, minGuaranteedStopLossDistance) ||
                HasErrorStopLoss(minStopLossDistance, pipsValue))
            {
                return GetErrorMessage(isGuaranteedStopLoss, pipsValue, minGuaranteedStopLossDistance, minStopLossDistance);
            }

            return null;
        }

        /// <summary>
        /// Starts from the regular minimum when that check fails and, if the guaranteed check also
        /// fails, keeps the smaller of the two. Example: a minimum of -5, a guaranteed minimum of
        /// -12 and pips of -3 fail both checks, so -12 is reported.
        /// </summary>
        string GetErrorMessage(bool isGuaranteedStopLoss, decimal pipsValue,
            decimal? minGuaranteedStopLossDistance,
            decimal? minStopLossDistance)
        {
            decimal? distance = 0m;
            if (HasErrorStopLoss(minStopLossDistance, pipsValue))
            {
                distance = minStopLossDistance;
            }

            if (HasErrorGuaranteedStopLoss(isGuaranteedStopLoss, pipsValue, minGuaranteedStopLossDistance))
            {
                distance = Math.Min(distance ?? 0, minGuaranteedStopLossDistance ?? 0);
            }

            return _protectionValidationMessageProvider.GetMinimumDistanceForStopLossErrorMessage(distance, _tradeSideContext.Value, _isMarket);
        }

        /// <summary>
        /// An error means the pips lie above the minimum. A null minimum makes the lifted
        /// comparison false, so it produces no error.
        /// </summary>
        static bool HasErrorStopLoss(decimal? minStopLossDistance, decimal pipsValue)
        {
            return pipsValue > minStopLossDistance;
        }

        /// <summary>
        /// Ignored unless the stop is guaranteed; a null guaranteed minimum also gives no error.
        /// </summary>
        static bool HasErrorGuaranteedStopLoss(bool isGuaranteedStopLoss, decimal pipsValue,
            decimal? minGuaranteedStopLossDistance)
        {
            return isGuaranteedStopLoss && pipsValue > minGuaranteedStopLossDistance;
        }
    }
}
