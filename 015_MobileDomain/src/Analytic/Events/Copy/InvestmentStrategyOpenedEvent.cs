/*
 * Immutable analytic event for opening an investment strategy, where only the provider id and
 * StrategyDeleted are mandatory and the remaining strategy details are nullable.
 */
using System;
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events.Copy
{
    public class InvestmentStrategyOpenedEvent : IAnalyticEvent
    {
        /// <summary>
        /// Every parameter after strategyDeleted defaults to null, so new
        /// InvestmentStrategyOpenedEvent(42, true) leaves Roi, Leverage, CreationUtcTime,
        /// DepositCurrency, IsLive and EquityInFollowerCurrency all null.
        /// </summary>
        public InvestmentStrategyOpenedEvent(long strategyProviderId, bool strategyDeleted, DateTime? creationUtcTime = null, decimal? roi = null,
            decimal? leverage = null, string depositCurrency = null, bool? isLive = null, decimal? equityInFollowerCurrency = null)
        {
            StrategyProviderId = strategyProviderId;
            Roi = roi;
            Leverage = leverage;
            DepositCurrency = depositCurrency;
            IsLive = isLive;
            StrategyDeleted = strategyDeleted;
            EquityInFollowerCurrency = equityInFollowerCurrency;
            CreationUtcTime = creationUtcTime;
        }

        public long StrategyProviderId { get; }
        public bool StrategyDeleted { get; }
        /// <summary>
        /// Nullable here, unlike the copying events, so consumers must handle absent values.
        /// </summary>
        public decimal? Roi { get; }
        public decimal? Leverage { get; }
        public DateTime? CreationUtcTime { get; }
        public string DepositCurrency { get; }
        public bool? IsLive { get; }
        public decimal? EquityInFollowerCurrency { get; }
    }
}
