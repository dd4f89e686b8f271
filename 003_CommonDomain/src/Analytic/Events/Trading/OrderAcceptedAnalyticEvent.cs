/*
 * Logged-in analytics event describing an accepted order: its symbol, volume, order type, the
 * method name, the account, the trade side, and flags for whether it closes a position and carries
 * a stop loss or take profit. The constructor copies every argument into a get-only property, so
 * the event cannot change after creation. The NotNull annotations are contracts for callers only
 * and are not enforced at runtime.
 */
using Common.Domain.Account;
using JetBrains.Annotations;

namespace Common.Domain.Analytic.Events.Trading
{
    public class OrderAcceptedAnalyticEvent : IAnalyticLoggedInEvent
    {
        /// <summary>
        /// OrderType and MethodName are free-form strings, not enums, so their values depend
        /// entirely on the caller.
        /// </summary>
        [NotNull] public string SymbolName { get; }
        public decimal Volume { get; }
        [NotNull] public string OrderType { get; }
        [NotNull] public string MethodName { get; }
        [NotNull] public TraderCredentials Account { get; }
        public TradeSide Direction { get; }
        public bool IsClosingOrder { get; }
        public bool HasStopLoss { get; }
        public bool HasTakeProfit { get; }

        public OrderAcceptedAnalyticEvent([NotNull] string symbolName,
            decimal volume,
            [NotNull] string orderType,
            [NotNull] string methodName,
            [NotNull] TraderCredentials account,
            TradeSide direction,
            bool isClosingOrder,
            bool hasStopLoss,
            bool hasTakeProfit)
        {
            SymbolName = symbolName;
            Volume = volume;
            OrderType = orderType;
            MethodName = methodName;
            Account = account;
            Direction = direction;
            IsClosingOrder = isClosingOrder;
            HasStopLoss = hasStopLoss;
            HasTakeProfit = hasTakeProfit;
        }
    }
}
