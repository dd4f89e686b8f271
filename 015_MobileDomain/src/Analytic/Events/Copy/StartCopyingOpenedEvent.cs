/*
 * Immutable analytic event for opening the start-copying screen, holding StrategyProviderId,
 * creation time, Roi, Leverage, DepositCurrency and IsLive.
 */
using System;
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events.Copy
{
    public class StartCopyingOpenedEvent : IAnalyticEvent
    {
        /// <summary>
        /// Carries no amount or equity value, unlike CopyingStartedEvent; otherwise the same fields
        /// in the same positional order.
        /// </summary>
        public StartCopyingOpenedEvent(long strategyProviderId, DateTime creationUtcTime, decimal roi, decimal leverage, string depositCurrency, bool isLive)
        {
            StrategyProviderId = strategyProviderId;
            Roi = roi;
            Leverage = leverage;
            DepositCurrency = depositCurrency;
            IsLive = isLive;
            CreationUtcTime = creationUtcTime;
        }

        public long StrategyProviderId { get; }
        public decimal Roi { get; }
        public decimal Leverage { get; }
        public DateTime CreationUtcTime { get; }
        public string DepositCurrency { get; }
        public bool IsLive { get; }
    }
}
