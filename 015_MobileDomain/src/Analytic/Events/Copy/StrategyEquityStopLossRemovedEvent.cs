/*
 * Immutable analytic event for removing an equity stop loss on a strategy, holding the usual
 * strategy details, a Method string, current equity and the last stop-loss value, both in the
 * follower's currency.
 */
using System;
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events.Copy
{
    public class StrategyEquityStopLossRemovedEvent : IAnalyticEvent
    {
        /// <summary>
        /// The last two decimals, equity and last stop-loss value, share a type and sit side by
        /// side, so their order at a call site is unchecked by the compiler.
        /// </summary>
        public StrategyEquityStopLossRemovedEvent(long strategyProviderId, DateTime creationUtcTime, decimal roi,
            decimal leverage, string depositCurrency, bool isLive, string method, decimal equityInFollowerCurrency,
            decimal lastEquityStopLossValueInFollowerCurrency)
        {
            StrategyProviderId = strategyProviderId;
            Roi = roi;
            Leverage = leverage;
            DepositCurrency = depositCurrency;
            IsLive = isLive;
            Method = method;
            EquityInFollowerCurrency = equityInFollowerCurrency;
            LastEquityStopLossValueInFollowerCurrency = lastEquityStopLossValueInFollowerCurrency;
            CreationUtcTime = creationUtcTime;
        }

        public long StrategyProviderId { get; }
        public decimal Roi { get; }
        public decimal Leverage { get; }
        public DateTime CreationUtcTime { get; }
        public string DepositCurrency { get; }
        public bool IsLive { get; }
        public string Method { get; }
        public decimal EquityInFollowerCurrency { get; }
        /// <summary>
        /// Holds the stop-loss value as it was before removal, as supplied by the caller.
        /// </summary>
        public decimal LastEquityStopLossValueInFollowerCurrency { get; }
    }
}
