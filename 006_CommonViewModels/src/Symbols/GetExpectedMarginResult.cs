/*
 * A promise result carrying a single ExpectedMargin. CreateFailure stores the struct's default
 * with zero margins, so callers must check the success flag rather than the margins.
 */
using Common.Domain.Promises;

namespace Common.ViewModels.Symbols {
    public class GetExpectedMarginResult : PromiseResult {
        public GetExpectedMarginResult(bool succeed, ExpectedMargin expectedMargin) : base(succeed) => ExpectedMargin = expectedMargin;
        public ExpectedMargin ExpectedMargin {
            get;
        }
        public static GetExpectedMarginResult CreateSuccess(ExpectedMargin expectedMargin) => new GetExpectedMarginResult(true, expectedMargin);
        public static GetExpectedMarginResult CreateFailure() => new GetExpectedMarginResult(false, default);
    }
}
