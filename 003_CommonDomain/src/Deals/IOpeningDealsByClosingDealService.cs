/*
 * Looks up the opening deals for a closing deal id and returns them as a promise.
 */
using Common.Domain.Promises;

namespace Common.Domain.Deals
{
    public interface IOpeningDealsByClosingDealService
    {
        IPromise<OpeningDealsByClosingDealPromiseResult> GetOpeningDealsByClosingDealId(long dealId);
    }
}
