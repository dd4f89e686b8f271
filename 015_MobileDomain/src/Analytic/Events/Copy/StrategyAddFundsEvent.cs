/*
 * Immutable analytic event for adding funds to a strategy, holding the usual strategy details plus
 * a Method string, the current equity and the added amount, both in the follower's currency.
 */
using System;
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events.Copy
{
    public class StrategyAddFundsEvent : IAnalyticEvent
    {
        /// <summary>
        /// equityInFollowerCurrency and amountInFollowerCurrency are adjacent decimals, so swapping
        /// them at a call site still compiles and stores the values under the wrong names.
        /// </summary>
        public StrategyAddFundsEvent(long strategyProviderId, DateTime creationUtcTime, decimal roi, decimal leverage,
            string depositCurrency, bool isLive, string method, decimal equityInFollowerCurrency,
            decimal amountInFollowerCurrency)
        {
            StrategyProviderId = strategyProviderId;
            Roi = roi;
            Leverage = leverage;
            DepositCurrency = depositCurrency;
            IsLive = isLive;
            Method = method;
            EquityInFollowerCurrency = equityInFollowerCurrency;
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
        /// Free-form string; nothing here restricts its values.
        /// </summary>
        public string Method { get; }
        public decimal EquityInFollowerCurrency { get; }
        public decimal AmountInFollowerCurrency { get; }
    }
}
