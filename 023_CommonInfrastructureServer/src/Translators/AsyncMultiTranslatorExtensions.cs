/*
 * Lets a multi-item async translator handle a single proto. The item is wrapped in a one-element
 * array and passed through the batch call, and the batch promise is adapted into a promise for one
 * TranslatedItemResult.
 */
using Common.Domain.Promises;
using System.Linq;
using Core.Framework.Extension.Extensions;


namespace Common.Infrastructure.Server.Translators
{
    public static class AsyncMultiTranslatorExtensions
    {
        public static IPromise<TranslatedItemResult<TDomain>> ToDomain<TProto, TDomain>(
            this IAsyncMultiTranslator<TProto, TDomain> translator, TProto proto)
        {
            var resultPromise = new Promise<TranslatedItemResult<TDomain>>();

            translator.ToDomain(proto.AsArray())
                      .OnSuccess(r =>
                      {
                          // Single() requires the batch to return exactly one item, which matches
                          // the one-element array passed in.
                          var singleResult = new TranslatedItemResult<TDomain>(true, r.Items.Single());
                          resultPromise.RaiseCompleted(singleResult);
                      })
                      .OnFailure(r =>
                      {
                          // A failure is not passed on as a failed promise; the returned promise
                          // still completes, with success false and a default item, so callers
                          // check the flag.
                          var failureResult = new TranslatedItemResult<TDomain>(false, default);
                          resultPromise.RaiseCompleted(failureResult);
                      });

            return resultPromise;
        }
    }
}
