/*
 * Converts between PendingOrderType and OrderType for Limit, Stop, StopLimit and MarketOnOpen,
 * classifies pending types, and gives localized titles. Values outside these cases throw
 * ArgumentOutOfRangeException.
 */
using System;
using Common.Domain.Trade;
using Mobile.LocalizedStrings;

namespace Common.Domain.Extensions
{
    public static class PendingOrderTypeExtensions
    {
        /// <summary>
        /// Each of the four pending types maps to the OrderType of the same name.
        /// </summary>
        public static OrderType ToOrderType(this PendingOrderType pendingOrderType)
        {
            switch (pendingOrderType)
            {
                case PendingOrderType.Limit: return OrderType.Limit;
                case PendingOrderType.Stop: return OrderType.Stop;
                case PendingOrderType.StopLimit: return OrderType.StopLimit;
                case PendingOrderType.MarketOnOpen: return OrderType.MarketOnOpen;
                default: throw new ArgumentOutOfRangeException("pendingOrderType");
            }
        }

        /// <summary>
        /// Inverse of ToOrderType, so a round trip keeps any of the four values. Market and other
        /// non-pending types throw.
        /// </summary>
        public static PendingOrderType ToPendingOrderType(this OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Limit: return PendingOrderType.Limit;
                case OrderType.Stop: return PendingOrderType.Stop;
                case OrderType.StopLimit: return PendingOrderType.StopLimit;
                case OrderType.MarketOnOpen: return PendingOrderType.MarketOnOpen;
                default: throw new ArgumentOutOfRangeException("orderType");
            }
        }

        /// <summary>
        /// Narrower than the conversions: MarketOnOpen converts to a pending type but returns false
        /// here. OrderExtensions.IsPending counts it as pending.
        /// </summary>
        public static bool IsOrderTypePending(this OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Limit:
                case OrderType.Stop:
                case OrderType.StopLimit:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only Limit, Stop and StopLimit have titles, so MarketOnOpen throws here even though
        /// ToOrderType accepts it.
        /// </summary>
        public static string ToTitle(this PendingOrderType pendingOrderType)
        {
            switch (pendingOrderType)
            {
                case PendingOrderType.Limit: return MobileStrings.Limit;
                case PendingOrderType.Stop: return MobileStrings.Stop;
                case PendingOrderType.StopLimit: return MobileStrings.StopLimit;
                default: throw new ArgumentOutOfRangeException("pendingOrderType");
            }
        }
    }
}
