/*
 * Declares four ways to build a promise of a GetSymbolPromiseResult, one for each lookup key: a
 * numeric symbol id, a symbol name, a Trading Central alias or an Autochartist alias. Each method
 * also takes the promise of the request already sent.
 */
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Symbols.Promises;

namespace Common.Infrastructure.Server.Symbol;

public interface IGetSymbolPromiseFactory
{
    IPromise<GetSymbolPromiseResult> CreateById(long symbolId, IPromise<PromiseResultWithResponse> requestPromise);

    IPromise<GetSymbolPromiseResult> CreateByName(string symbolName, IPromise<PromiseResultWithResponse> requestPromise);

    IPromise<GetSymbolPromiseResult> CreateByTradingCentralAlias(string tradingCentralAlias, IPromise<PromiseResultWithResponse> requestPromise);

    IPromise<GetSymbolPromiseResult> CreateByAutochartistAlias(string autochartistAlias, IPromise<PromiseResultWithResponse> requestPromise);
}
