/*
 * Result of a deal-offsets request: the success flag from PromiseResult plus the offsets, which
 * may be null.
 */
using JetBrains.Annotations;
using Common.Domain.Promises;

namespace Common.Domain.Deals {
    public class GetDealOffsetsPromiseResult : PromiseResult {
        [CanBeNull]
        public IDealOffsets DealOffsets { get; }
        public GetDealOffsetsPromiseResult(bool succeed, [CanBeNull] IDealOffsets dealOffsets) : base(succeed) {
            DealOffsets = dealOffsets;
        }
    }
}
