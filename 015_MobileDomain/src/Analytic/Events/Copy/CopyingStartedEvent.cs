/*
 * Immutable analytic event for a started copy, holding StrategyProviderId, creation time, Roi,
 * Leverage, DepositCurrency, IsLive and AmountInFollowerCurrency, all set once in the constructor.
 */
using System;
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events.Copy
{
    public class CopyingStartedEvent : IAnalyticEvent
    {
        /// <summary>
        /// Positional callers must pass creationUtcTime second; assignments below go by name, so
        /// their order is irrelevant.
        /// </summary>
        public CopyingStartedEvent(long strategyProviderId, DateTime creationUtcTime, decimal roi, decimal leverage, string depositCurrency, bool isLive, decimal amountInFollowerCurrency)
        {
            StrategyProviderId = strategyProviderId;
            Roi = roi;
            Leverage = leverage;
            DepositCurrency = depositCurrency;
            IsLive = isLive;
            AmountInFollowerCurrency = amountInFollowerCurrency;
            CreationUtcTime = creationUtcTime;
        }

        public long StrategyProviderId { get; }
        public decimal Roi { get; }
        public decimal Leverage { get; }
        public DateTime CreationUtcTime { get; }
        public string DepositCurrency { get; }
        public bool IsLive { get; }
        /// <summary>
        /// Holds an amount where the restarted and stopped events hold equity; the rest of the
        /// shape matches them.
        /// </summary>
        public decimal AmountInFollowerCurrency { get; }
    }
}
