/*
 * Immutable analytic event for a restarted copy, holding StrategyProviderId, creation time, Roi,
 * Leverage, DepositCurrency, IsLive and EquityInFollowerCurrency, all set once in the constructor.
 */
using System;
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events.Copy
{
    public class CopyingRestartedEvent : IAnalyticEvent
    {
        /// <summary>
        /// Parameters are assigned by name, so the order of the lines below does not matter, but
        /// positional callers must pass creationUtcTime second.
        /// </summary>
        public CopyingRestartedEvent(long strategyProviderId, DateTime creationUtcTime, decimal roi, decimal leverage,
            string depositCurrency, bool isLive, decimal equityInFollowerCurrency)
        {
            StrategyProviderId = strategyProviderId;
            Roi = roi;
            Leverage = leverage;
            DepositCurrency = depositCurrency;
            IsLive = isLive;
            EquityInFollowerCurrency = equityInFollowerCurrency;
            CreationUtcTime = creationUtcTime;
        }

        public long StrategyProviderId { get; }
        public decimal Roi { get; }
        public decimal Leverage { get; }
        /// <summary>
        /// Stored as given; no conversion happens here, so its DateTimeKind is whatever the caller
        /// supplied.
        /// </summary>
        public DateTime CreationUtcTime { get; }
        public string DepositCurrency { get; }
        public bool IsLive { get; }
        public decimal EquityInFollowerCurrency { get; }
    }
}
