/*
 * Creates cancellable promises for symbol settings and subscriptions. Requests can be batched for
 * several symbols and return a multi-result, or cover a single symbol, with one settings variant
 * taking a given exchange rate.
 */
using Common.Domain.Promises;
using Common.Domain.Symbols;
using System.Collections.Generic;
using System.Threading;

namespace Mobile.AlgoModel.SymbolsApi
{
	public interface IBigSymbolPromiseFactory
	{
		IPromise<MultiPromiseResult<BigSymbolSettingsDataPromiseResult>> GetSeveralSettings(IReadOnlyCollection<ISymbol> symbolModels, CancellationToken cancellationToken);
		/// <summary>
		/// Subscriptions are requested by symbol name rather than by symbol model.
		/// </summary>
		IPromise<MultiPromiseResult<BigSymbolSubscriptionPromiseResult>> GetSeveralSubscriptions(string[] symbolNames, CancellationToken cancellationToken);
		IPromise<BigSymbolSettingsDataPromiseResult> GetSettingsByExchangeRate(ISymbol symbolModel, decimal exchangeRate, CancellationToken cancellationToken);
		IPromise<BigSymbolSettingsDataPromiseResult> GetSettings(ISymbol symbolModel, CancellationToken cancellationToken);
	}
}
