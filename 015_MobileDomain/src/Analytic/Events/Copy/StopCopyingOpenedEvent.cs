/*
 * Immutable analytic event for opening the stop-copying screen, holding StrategyProviderId,
 * creation time, Roi, Leverage, DepositCurrency and IsLive.
 */
using System;
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events.Copy
{
    public class StopCopyingOpenedEvent : IAnalyticEvent
    {
        /// <summary>
        /// Same signature as StartCopyingOpenedEvent, with no equity value unlike
        /// CopyingStoppedEvent.
        /// </summary>
        public StopCopyingOpenedEvent(long strategyProviderId, DateTime creationUtcTime, decimal roi, decimal leverage,
            string depositCurrency, bool isLive)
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
