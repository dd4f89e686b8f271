/*
 * A plain static helper, not an extension, since the class is not static and the method has no
 * this parameter.
 */
using Common.Domain.Trade;

namespace Common.Domain.Extensions
{
    public class OrderExtensions
    {
        /// <summary>
        /// True only for accepted orders of type Limit, Stop, StopLimit or MarketOnOpen. The status
        /// defaults to Accepted, so a call with only a type checks the type alone.
        /// </summary>
        public static bool IsPending(OrderType orderType, OrderStatus orderStatus = OrderStatus.Accepted)
        {
            return orderStatus == OrderStatus.Accepted && (
                orderType == OrderType.Limit ||
                orderType == OrderType.Stop ||
                orderType == OrderType.StopLimit ||
                orderType == OrderType.MarketOnOpen);
        }
    }
}
