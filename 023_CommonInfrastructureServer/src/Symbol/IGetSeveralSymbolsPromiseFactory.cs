/*
 * Builds one promise for several symbol models in one of two ways: by combining an array of
 * per-symbol promises, or from a single request promise that carries the response.
 */
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Symbols.Promises;

namespace Common.Infrastructure.Server.Symbol
{
    public interface IGetSeveralSymbolsPromiseFactory
    {
        IPromise<GetSeveralSymbolModelsPromiseResult> CreateFromPromises(
            IPromise<GetSymbolPromiseResult>[] getSymbolPromises);

        IPromise<GetSeveralSymbolModelsPromiseResult> CreateFromRequestPromise(IPromise<PromiseResultWithResponse> requestPromise);
    }
}
