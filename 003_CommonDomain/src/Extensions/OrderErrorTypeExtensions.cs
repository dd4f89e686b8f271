/*
 * Maps the two error codes that have their own order error type. Every other code becomes Unknown.
 */
using Common.Domain.Trading;
using Common.Domain.Trading.Orders;

namespace Common.Domain.Extensions
{
    public static class OrderErrorTypeExtensions
    {
        public static OrderErrorType ToErrorType(this ErrorCode errorCode)
        {
            switch (errorCode)
            {
                case ErrorCode.TradeNoMoney:
                    return OrderErrorType.TradeNoMoney;
                // The names differ: ShortSellingNotAllowed maps to ShortTradingNotAllowed.
                case ErrorCode.ShortSellingNotAllowed:
                    return OrderErrorType.ShortTradingNotAllowed;
            }

            return OrderErrorType.Unknown;
        }
    }
}
