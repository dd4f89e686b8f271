/*
 * A promise result that carries the expected margins returned for a set of volumes or stakes.
 * CreateFailure supplies an empty list instead of null, so consumers can iterate ExpectedMargins
 * whatever the outcome.
 */
using System.Collections.Generic;
using Common.Domain.Promises;

namespace Common.ViewModels.Symbols {
    public class CalculateExpectedMarginsResult : PromiseResult {
        public CalculateExpectedMarginsResult(bool succeed, IList<ExpectedMarginResponse> expectedMargins) : base(succeed) => ExpectedMargins = expectedMargins;
        public IList<ExpectedMarginResponse> ExpectedMargins {
            get;
        }
        public static CalculateExpectedMarginsResult CreateSuccess(IList<ExpectedMarginResponse> expectedMargins) => new CalculateExpectedMarginsResult(true, expectedMargins);
        public static CalculateExpectedMarginsResult CreateFailure() => new CalculateExpectedMarginsResult(false, new List<ExpectedMarginResponse>());
    }
}
