/*
 * Turns a symbol-by-id server response into domain symbols by translating each proto symbol
 * asynchronously. The promise completes when the number of translated symbols reaches the number
 * in the response. A failed request or any failed translation completes it with an unsuccessful
 * empty result instead. Results are appended in the order translations finish, which need not
 * match the response order.
 */
namespace Common.Infrastructure.Server.Symbol
{
    using System;
    using System.Collections.Generic;
    using Common.Domain.Promises;
    using Common.Domain.Symbols;
    using Common.Domain.Symbols.Promises;
    using Core.Connection.Protobuf.Server.Common;

    public class GetSeveralSymbolsFromServerResponsePromise : Promise<GetSeveralSymbolModelsPromiseResult>
    {
        private readonly List<ISymbol> _translatedSymbolModels = new List<ISymbol>();
        private readonly ISymbolModelAsyncTranslator _symbolTranslator;
        /// <summary>
        /// Set when the response arrives and compared against the growing list on each successful
        /// translation.
        /// </summary>
        private int _symbolsCountToBeTranslated;

        [Obsolete("Use async await instead")]
        public GetSeveralSymbolsFromServerResponsePromise(IPromise<Common.Domain.Connection.Promises.PromiseResultWithResponse> requestPromise, ISymbolModelAsyncTranslator symbolTranslator)
            : base(System.Threading.CancellationToken.None)
        {
            _symbolTranslator = symbolTranslator;

            requestPromise.OnFailure(result => RaiseFailedIfNotCompleted())
                          .OnSuccess(OnProtoSymbolsReceived);
        }

        /// <summary>
        /// The IsCompleted guard makes the first failure win. Later failures from other
        /// translations do nothing.
        /// </summary>
        private void RaiseFailedIfNotCompleted()
        {
            if (IsCompleted)
            {
                return;
            }

            RaiseCompleted(new GetSeveralSymbolModelsPromiseResult(false, false, new ISymbol[0], null));
        }

        private void OnProtoSymbolsReceived(Common.Domain.Connection.Promises.PromiseResultWithResponse promiseResult)
        {
            // The response is cast directly to ProtoSymbolByIdRes, so a request that returns
            // another response type throws here.
            var protoSymbols = ((ProtoSymbolByIdRes) promiseResult.Response).Symbol;
            _symbolsCountToBeTranslated = protoSymbols.Count;
            // An empty response completes at once as a success, because no translation callback
            // would ever run to complete it.
            if (_symbolsCountToBeTranslated == 0)
            {
                RaiseCompleted(new GetSeveralSymbolModelsPromiseResult(true, false, _translatedSymbolModels, null));
                return;
            }

            foreach (var protoSymbol in protoSymbols)
            {
                _symbolTranslator.TranslateAsync(protoSymbol, System.Threading.CancellationToken.None)
                                 .OnFailure(result => RaiseFailedIfNotCompleted())
                                 .OnSuccess(OnSymbolModelTranslated);
            }
        }

        private void OnSymbolModelTranslated(SymbolModelPromiseResult symbolModelPromiseResult)
        {
            _translatedSymbolModels.Add(symbolModelPromiseResult.SymbolModel);

            // For example, with three proto symbols, completion happens on the third success. If
            // one translation failed earlier, the count never reaches three and the failure result
            // stands.
            if (_translatedSymbolModels.Count == _symbolsCountToBeTranslated)
            {
                RaiseCompleted(new GetSeveralSymbolModelsPromiseResult(true, false, _translatedSymbolModels, null));
            }
        }
    }
}
