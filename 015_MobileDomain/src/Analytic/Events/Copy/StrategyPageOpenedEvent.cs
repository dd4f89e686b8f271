/*
 * Immutable analytics event for opening a strategy page. It carries the strategy's id, ROI,
 * leverage, deposit currency and live flag, along with a UTC creation time that the caller
 * supplies rather than one read from a clock.
 */
using System;

using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events.Copy
{
	public class StrategyPageOpenedEvent : IAnalyticEvent
	{
		public StrategyPageOpenedEvent(
			long strategyProviderId,
			DateTime creationUtcTime,
			decimal roi,
			decimal leverage,
			string depositCurrency,
			bool isLive)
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
