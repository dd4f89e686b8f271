/*
 * Gets symbols asynchronously by id, by name or by an external alias, either one at a time or in
 * batches. Each call returns a promise and takes a cancellation token, and the interface extends
 * the extended ready status. SymbolsUpdated reports the ids of symbols that changed.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Symbols.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Symbols
{
    public interface ISymbolRepository : IReadyStatusProviderExtended
    {
        IPromise<GetSymbolModelPromiseResult> GetSymbolModelById(long symbolId, IPublicCancellationToken cancellationToken);

        /// <summary>
        /// The batch variants return a single result covering the whole set of ids or names.
        /// </summary>
        IPromise<GetSeveralSymbolModelsPromiseResult> GetSeveralSymbolModelsByIds(IEnumerable<long> symbolIds, IPublicCancellationToken cancellationToken);

        IPromise<GetSymbolModelPromiseResult> GetSymbolModelByName(string symbolName, IPublicCancellationToken cancellationToken);

        IPromise<GetSeveralSymbolModelsPromiseResult> GetSeveralSymbolModelsByNames(IEnumerable<string> symbolNames, IPublicCancellationToken cancellationToken);

        /// <summary>
        /// The alias lookups search by the TradingCentralAlias and AutochartistAlias values found
        /// on ISymbol.
        /// </summary>
        IPromise<GetSymbolModelPromiseResult> GetSymbolByTradingCentralAlias(string symbolAlias, IPublicCancellationToken cancellationToken);

        IPromise<GetSymbolModelPromiseResult> GetSymbolByAutochartistAlias(string symbolAlias, IPublicCancellationToken cancellationToken);

        event Action<IEnumerable<long>> SymbolsUpdated;
    }
}
