/*
 * Immutable analytic event for a stopped copy, holding StrategyProviderId, creation time, Roi,
 * Leverage, DepositCurrency, IsLive and EquityInFollowerCurrency, all set once in the constructor.
 */
using System;
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events.Copy
{
    public class CopyingStoppedEvent : IAnalyticEvent
    {
        /// <summary>
        /// Signature matches CopyingRestartedEvent exactly, so the two events are built from
        /// identical argument lists and differ only by type.
        /// </summary>
        public CopyingStoppedEvent(long strategyProviderId, DateTime creationUtcTime, decimal roi, decimal leverage,
            string depositCurrency, bool isLive, decimal equityInFollowerCurrency)
        {
            StrategyProviderId = strategyProviderId;
            Roi = roi;
            Leverage = leverage;
            DepositCurrency = depositCurrency;
            IsLive = isLive;
            EquityInFollowerCurrency = equityInFollowerCurrency;
            // CreationUtcTime is stored unconverted; its DateTimeKind is whatever the caller
            // passed.
            CreationUtcTime = creationUtcTime;
        }

        public long StrategyProviderId { get; }
        public decimal Roi { get; }
        public decimal Leverage { get; }
        public DateTime CreationUtcTime { get; }
        public string DepositCurrency { get; }
        public bool IsLive { get; }
        public decimal EquityInFollowerCurrency { get; }
    }
}
