/*
 * Holds the buy and sell margins expected for one position size. Its default has zero margins, and
 * GetExpectedMarginResult.CreateFailure returns that default.
 */
using Common.Domain.Sizes;

namespace Common.ViewModels.Symbols {
    public struct ExpectedMargin {
        public ExpectedMargin(Size size, decimal buyMargin, decimal sellMargin) {
            Size = size;
            BuyMargin = buyMargin;
            SellMargin = sellMargin;
        }
        public Size Size {
            get;
        }
        public decimal BuyMargin {
            get;
        }
        public decimal SellMargin {
            get;
        }
    }
}
