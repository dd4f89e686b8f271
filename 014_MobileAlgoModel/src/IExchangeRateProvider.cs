/*
 * Fetches the exchange rate for an asset and delivers it through a callback.
 */
using System;
using Common.Domain.Symbols;

namespace Mobile.AlgoModel
{
	public interface IExchangeRateProvider : IDisposable
	{
		void GetExchangeRateAsync(IAsset fromAsset, Action<decimal> callback);
	}
}
