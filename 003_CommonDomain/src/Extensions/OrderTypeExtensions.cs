/*
 * Gives localized labels for order types and classifies stop-like types.
 */
using System;
using Common.Domain.Trade;
using Mobile.LocalizedStrings;

namespace Common.Domain.Extensions
{
    public static class OrderTypeExtensions
    {
        /// <summary>
        /// Every listed type maps to its own localized string.
        /// </summary>
        public static string ToLocalizedString(this OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Market: return MobileStrings.Market;
                case OrderType.Limit: return MobileStrings.Limit;
                case OrderType.Stop: return MobileStrings.Stop;
                case OrderType.StopLimit: return MobileStrings.StopLimit;
                case OrderType.MarketRange: return MobileStrings.MarketRange;
                case OrderType.StopLossTakeProfit: return MobileStrings.StopLossTakeProfit;
                case OrderType.StopOut: return MobileStrings.StopOut;
                case OrderType.MarketOnOpen: return MobileStrings.Orders_MarketOnOpen;
                // Any other value, including an undefined value cast to OrderType, throws.
                default: throw new ArgumentOutOfRangeException($"{nameof(orderType)}: {orderType}");
            }
        }

        /// <summary>
        /// Stop-like here means Stop, StopLossTakeProfit or StopLimit. MarketOnOpen and the market
        /// types return false.
        /// </summary>
        public static bool IsStopOrder(this OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Stop:
                case OrderType.StopLossTakeProfit:
                case OrderType.StopLimit:
                    return true;
                default:
                    return false;
            }
        }
    }
}
