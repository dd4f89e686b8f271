/*
 * Immutable analytics event for removing funds from a copied strategy. Only the provider id,
 * deletion flag, method and amount are required. The strategy details are optional, so callers may
 * leave them out, and the matching properties then stay null.
 */
using System;

using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events.Copy
{
	public class StrategyRemoveFundsEvent : IAnalyticEvent
	{
		/// <summary>
		/// Optional parameters default to null; pass them by name, because several share the
		/// decimal? type and a positional slip compiles without error.
		/// </summary>
		public StrategyRemoveFundsEvent(
			long strategyProviderId,
			bool strategyDeleted,
			string method,
			decimal amountInFollowerCurrency,
			DateTime? creationUtcTime = null,
			decimal? roi = null,
			decimal? leverage = null,
			string depositCurrency = null,
			bool? isLive = null,
			decimal? equityInFollowerCurrency = null)
		{
			StrategyProviderId = strategyProviderId;
			Roi = roi;
			Leverage = leverage;
			DepositCurrency = depositCurrency;
			IsLive = isLive;
			Method = method;
			EquityInFollowerCurrency = equityInFollowerCurrency;
			AmountInFollowerCurrency = amountInFollowerCurrency;
			StrategyDeleted = strategyDeleted;
			CreationUtcTime = creationUtcTime;
		}

		public long StrategyProviderId { get; }
		public bool StrategyDeleted { get; }
		public string Method { get; }
		public decimal AmountInFollowerCurrency { get; }
		public decimal? Roi { get; }
		public decimal? Leverage { get; }
		public DateTime? CreationUtcTime { get; }
		public string DepositCurrency { get; }
		public bool? IsLive { get; }
		public decimal? EquityInFollowerCurrency { get; }
	}
}
