/*
 * Fetches, for a closing deal id, the offsets of the deals it closed and returns them as
 * ClosingDealOffset records through a promise. The service creates one promise object per call and
 * calls Begin, which creates the result promise before asking the requester, so the completion
 * callback always has a promise to complete. The callback turns a failed request or an empty
 * Offsetting list into a failed result with null offsets, and otherwise maps each IOffset to a
 * ClosingDealOffset.
 */
using System;
using System.Linq;
using System.Threading;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Deals {
    public class OpeningDealsByClosingDealPromise : ExecutablePromiseBase<OpeningDealsByClosingDealPromiseResult> {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("OpeningDealsByClosingDealPromise");


        private readonly long _dealId;

        private readonly IDealOffsetsRequester _dealOffsetsRequester;

        private Promise<OpeningDealsByClosingDealPromiseResult> _promise;

        [Obsolete("Use async await instead")]
        public OpeningDealsByClosingDealPromise(long dealId, IDealOffsetsRequester dealOffsetsRequester) {
            _dealId = dealId;
            _dealOffsetsRequester = dealOffsetsRequester;
        }

        public override IPromise<OpeningDealsByClosingDealPromiseResult> Begin() {
            // Built with CancellationToken.None, so this result promise cannot be cancelled
            // through a token.
            _promise = new Promise<OpeningDealsByClosingDealPromiseResult>(CancellationToken.None);
            BeginInternal();

            return _promise;
        }

        private void BeginInternal() {
            _dealOffsetsRequester.RequestDealOffsetList(_dealId).OnCompleted(OnDealOffsetListRequestCompleted);
        }

        private void OnDealOffsetListRequestCompleted(GetDealOffsetsPromiseResult result) {
            // A successful response with nothing to offset is logged as an error before being
            // reported the same way as an unsuccessful request.
            if (result.Succeed && result.DealOffsets.Offsetting.IsEmpty()) {
                _logger.Error("CA-3247. Deal offset request failed.");
            }

            // Both cases complete the promise with succeed false and null offsets, so callers must
            // check Succeed before reading OpeningDealOffsets.
            if (!result.Succeed || result.DealOffsets.Offsetting.IsEmpty()) {
                OnPromiseFailed(_promise);
                return;
            }

            _promise.RaiseCompleted(new OpeningDealsByClosingDealPromiseResult(true,
                result.DealOffsets.Offsetting.Select(CreateClosingDealOffset).ToArray()));
        }

        private IClosingDealOffset CreateClosingDealOffset(IOffset offset) {
            // The explicit cast from double to decimal throws OverflowException for NaN, infinity
            // or out-of-range prices.
            return new ClosingDealOffset(offset.DealId, offset.Volume, offset.ExecutionTime, (decimal) offset.ExecutionPrice);
        }

        private static void OnPromiseFailed(Promise<OpeningDealsByClosingDealPromiseResult> promise) {
            promise.RaiseCompleted(new OpeningDealsByClosingDealPromiseResult(false, null));
        }
    }

    public class OpeningDealsByClosingDealPromiseResult : PromiseResult {
        public OpeningDealsByClosingDealPromiseResult(bool succeed, IClosingDealOffset[] openingDealOffsets) : base(succeed) {
            OpeningDealOffsets = openingDealOffsets;
        }

        public IClosingDealOffset[] OpeningDealOffsets { get; }
    }

    /// <summary>
    /// Registered as a single instance; it keeps no per-request state because each call builds its
    /// own promise object.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IOpeningDealsByClosingDealService))]
    public class OpeningDealsByClosingDealService : IOpeningDealsByClosingDealService {
        private readonly IDealOffsetsRequester _dealOffsetsRequester;

        public OpeningDealsByClosingDealService(IDealOffsetsRequester dealOffsetsRequester) {
            _dealOffsetsRequester = dealOffsetsRequester;
        }

        public IPromise<OpeningDealsByClosingDealPromiseResult> GetOpeningDealsByClosingDealId(long dealId) {
            return new OpeningDealsByClosingDealPromise(dealId, _dealOffsetsRequester).Begin();
        }
    }
}
