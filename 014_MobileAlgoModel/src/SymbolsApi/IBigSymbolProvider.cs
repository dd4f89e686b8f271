/*
 * Narrower provider that offers only the batched settings and subscription requests, with the same
 * signatures as the matching IBigSymbolPromiseFactory methods.
 */
using System.Collections.Generic;
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Symbols;

namespace Mobile.AlgoModel.SymbolsApi
{
	public interface IBigSymbolProvider
	{
		IPromise<MultiPromiseResult<BigSymbolSettingsDataPromiseResult>> GetSeveralSettings(IReadOnlyCollection<ISymbol> symbolModels, CancellationToken cancellationToken);
		IPromise<MultiPromiseResult<BigSymbolSubscriptionPromiseResult>> GetSeveralSubscriptions(string[] symbolNames, CancellationToken cancellationToken);
	}
}
