/*
 * Logged-in analytics event with the same nine fields as the accepted-order event: symbol, volume,
 * order type, method name, account, trade side, and the closing, stop-loss and take-profit flags.
 * The two types share no base class, so a field added to one must be added to the other by hand.
 * Every value is set once in the constructor and is read-only afterwards.
 */
using Common.Domain.Account;
using JetBrains.Annotations;

namespace Common.Domain.Analytic.Events.Trading
{
    public class OrderSubmittedAnalyticEvent : IAnalyticLoggedInEvent
    {
        [NotNull] public string SymbolName { get; }
        public decimal Volume { get; }
        [NotNull] public string OrderType { get; }
        [NotNull] public string MethodName { get; }
        [NotNull] public TraderCredentials Account { get; }
        public TradeSide Direction { get; }
        public bool IsClosingOrder { get; }
        public bool HasStopLoss { get; }
        public bool HasTakeProfit { get; }

        /// <summary>
        /// The parameter order matches the property order, which keeps the positional arguments
        /// easy to check against the accepted-order event.
        /// </summary>
        public OrderSubmittedAnalyticEvent(
            [NotNull] string symbolName,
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
