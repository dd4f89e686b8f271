/*
 * Immutable analytic event for added position protection, holding a Method string, the TradeSide
 * and two flags for stop loss and take profit.
 */
using Common.Domain;
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events
{
    public class ProtectionAddedEvent : IAnalyticEvent
    {
        /// <summary>
        /// Both flags are taken independently, so an event with neither stop loss nor take profit
        /// set can still be built.
        /// </summary>
        public ProtectionAddedEvent(string method, TradeSide positionDirection, bool hasStopLoss, bool hasTakeProfit)
        {
            Method = method;
            PositionDirection = positionDirection;
            HasStopLoss = hasStopLoss;
            HasTakeProfit = hasTakeProfit;
        }

        public bool HasStopLoss { get; }
        public bool HasTakeProfit { get; }
        public string Method { get; }
        public TradeSide PositionDirection { get; }
    }
}
