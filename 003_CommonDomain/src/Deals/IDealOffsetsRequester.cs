/*
 * Requests the offset list for a deal id and returns a promise of the result.
 */
using Common.Domain.Promises;

namespace Common.Domain.Deals
{
    public interface IDealOffsetsRequester
    {
        IPromise<GetDealOffsetsPromiseResult> RequestDealOffsetList(long dealId);
    }
}
