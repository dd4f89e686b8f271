/*
 * Promise result for looking up a closing deal by id, carrying the success flag and the deal
 * found.
 */
using Common.Domain.Deals;
using Common.Domain.Promises;

namespace Common.Domain.Trading.Deals
{
    public class GetClosingDealByIdPromiseResult : PromiseResult
    {
        public GetClosingDealByIdPromiseResult(bool succeed, IFrontendClosingLightDeal closingDeal)
            : base(succeed)
        {
            ClosingDeal = closingDeal;
        }

        public IFrontendClosingLightDeal ClosingDeal { get; }
    }
}
