/*
 * Promises for spot quote subscriptions. Create returns a promise for a set of symbol ids,
 * RaiseSucceeded and Cancel act on given ids, and Clear takes no ids.
 */
using System.Collections.Generic;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Quotes
{
    public interface ISpotQuoteSubscriptionPromiseManager
    {
        void Clear();

        void RaiseSucceeded(IEnumerable<long>symbolIds);
        void Cancel(IEnumerable<long> symbolIds);

        IPromise<PromiseResult> Create(IEnumerable<long> symbolIds);
    }
}
