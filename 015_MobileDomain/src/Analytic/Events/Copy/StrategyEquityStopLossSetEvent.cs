/*
 * Immutable analytics event recorded when an equity stop loss is set for a copied strategy. It
 * carries the strategy's identity, ROI, leverage, deposit currency and live flag. It also carries
 * the follower's equity and the stop-loss value, both in the follower's currency.
 */
using System;

using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events.Copy
{
	public class StrategyEquityStopLossSetEvent : IAnalyticEvent
	{
		/// <summary>
		/// The parameter order differs from the assignment order, and creation time comes second;
		/// roi and leverage are both decimal, so swapping them positionally still compiles.
		/// </summary>
		public StrategyEquityStopLossSetEvent(
			long strategyProviderId,
			DateTime creationUtcTime,
			decimal roi,
			decimal leverage,
			string depositCurrency,
			bool isLive,
			string method,
			decimal equityInFollowerCurrency,
			decimal equityStopLossValueInFollowerCurrency)
		{
			StrategyProviderId = strategyProviderId;
			Roi = roi;
			Leverage = leverage;
			DepositCurrency = depositCurrency;
			IsLive = isLive;
			Method = method;
			EquityInFollowerCurrency = equityInFollowerCurrency;
			EquityStopLossValueInFollowerCurrency = equityStopLossValueInFollowerCurrency;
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
		public decimal EquityStopLossValueInFollowerCurrency { get; }
	}
}
