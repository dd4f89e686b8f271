/*
 * Turns a batch of protobuf deals into frontend closing light deals asynchronously. The deals are
 * first translated by the injected deal translator, and only those marked as closing are kept. For
 * each of those, the opening-deal service is queried by deal id for its offsets. The per-deal
 * promises are combined into a multi-promise, and when it completes the non-null light deals
 * become the result. A translation failure or an empty set of closing deals completes the returned
 * promise with a failed result and null items, rather than an error.
 */
using System.Linq;
using System.Threading;
using Common.Domain.Deals;
using Common.Domain.Promises;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof(IAsyncMultiTranslator<ProtoDeal, IFrontendClosingLightDeal>))]
	public class ClosingProtoDealToLightDealTranslator : IAsyncMultiTranslator<ProtoDeal, IFrontendClosingLightDeal>
	{
		private readonly IClosingDealToLightDealTranslator _closingDealToLightDealTranslator;
		private readonly IAsyncMultiTranslator<ProtoDeal, IDeal> _dealTranslator;
		private readonly IOpeningDealsByClosingDealService _openingDealsService;

	    public ClosingProtoDealToLightDealTranslator(
			IOpeningDealsByClosingDealService openingDealsService,
            IAsyncMultiTranslator<ProtoDeal, IDeal> dealTranslator,
			IClosingDealToLightDealTranslator closingDealToLightDealTranslator) 
		{
			_openingDealsService = openingDealsService;
			_dealTranslator = dealTranslator;
			_closingDealToLightDealTranslator = closingDealToLightDealTranslator;
	    }
		
		/// <summary>
		/// The promise is created here and completed later by one of the callbacks, so the caller
		/// gets it back before any translation has finished.
		/// </summary>
		public IPromise<TranslatedItemsResult<IFrontendClosingLightDeal>> ToDomain(System.Collections.Generic.IEnumerable<ProtoDeal> protoObjects) {
			var promise = new Promise<TranslatedItemsResult<IFrontendClosingLightDeal>>(CancellationToken.None);
			_dealTranslator.ToDomain(protoObjects)
               .OnSuccess(result => OnDealsTranslated(result, promise))
               .OnFailure(result => OnDealTranslateFailed(promise));

			return promise;
		}

		private static void OnDealTranslateFailed(Promise<TranslatedItemsResult<IFrontendClosingLightDeal>> promise) {
			promise.RaiseCompleted(new TranslatedItemsResult<IFrontendClosingLightDeal>(false, null));
		}

		private void OnDealsTranslated(TranslatedItemsResult<IDeal> result, Promise<TranslatedItemsResult<IFrontendClosingLightDeal>> promise) {
			// The filter is lazy, so it is enumerated once by IsEmpty and again when the per-deal
			// queries are built.
			var closingDealsList = result.Items.Where(deal => deal.IsClosing);

			// With no closing deals there is nothing to query, so the result is reported as
			// failed. For example, a batch made only of opening deals completes with (false,
			// null).
			if (closingDealsList.IsEmpty())
			{
			    OnDealTranslateFailed(promise);
				return;
			}

		    // ToArray starts every opening-deals query before the queries are combined into one
		    // multi-promise.
		    MultiPromise
                .CreateFrom(closingDealsList.Select(QueryDealOffsetsFromClosingDeal).ToArray())
                .OnCompleted(
                    promiseResult =>
                        promise.RaiseCompleted(OnMultiPromiseCompleted(promiseResult)));
		}

	    private IPromise<FrontendClosingLightDealPromiseResult> QueryDealOffsetsFromClosingDeal(IDeal deal)
	    {
            return _openingDealsService
                .GetOpeningDealsByClosingDealId(deal.Id)
                .ConvertResult(
                    promiseResult => CreateLightDealFromDealAndOffsets(deal, promiseResult.OpeningDealOffsets));
	    }

	    private static TranslatedItemsResult<IFrontendClosingLightDeal> OnMultiPromiseCompleted(MultiPromiseResult<FrontendClosingLightDealPromiseResult> promiseResult)
	    {
            var items = promiseResult.Results
                .Where(result => result.ClosingLightDeal != null)
                .Select(dealPromiseResult => dealPromiseResult.ClosingLightDeal)
                .ToArray();

	        // Success needs both a successful multi-promise and at least one light deal. An
	        // outcome where every light deal is null counts as failed even when every query
	        // succeeded.
	        return new TranslatedItemsResult<IFrontendClosingLightDeal>(promiseResult.Succeed && items.Any(), items);
	    }

	    private FrontendClosingLightDealPromiseResult CreateLightDealFromDealAndOffsets(IDeal deal,
            IClosingDealOffset[] 
	        openingDealOffsets)
	    {
	        var lightDeal = _closingDealToLightDealTranslator.ToClosingLightDeal(deal, openingDealOffsets);

	        return new FrontendClosingLightDealPromiseResult(lightDeal);
	    }
	}
}
