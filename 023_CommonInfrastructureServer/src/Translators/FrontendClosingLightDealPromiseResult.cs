/*
 * A promise result that carries one closing light deal. It always reports success, even when the
 * light deal is null; the closing translator filters such results out.
 */
using Common.Domain.Deals;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Translators
{
	public class FrontendClosingLightDealPromiseResult : PromiseResult
	{
		public FrontendClosingLightDealPromiseResult(IFrontendClosingLightDeal frontendClosingLightDeal)
            : base(true)
        {
			ClosingLightDeal = frontendClosingLightDeal;
		}
		
		public IFrontendClosingLightDeal ClosingLightDeal { get; }
	}
}
