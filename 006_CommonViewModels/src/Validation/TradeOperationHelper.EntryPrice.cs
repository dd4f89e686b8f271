using Common.Domain.Symbols.Quotes;

namespace Common.ViewModels.Validation
{
    public static partial class TradeOperationHelper
    {
        // Each rule compares the entry price with the spot quote of the order's side. Without a
        // quote there is nothing to compare with, so the price is not rejected.

        /// <summary>
        /// A sell limit must be above the bid.
        /// </summary>
        public static bool IsSellLimitOrderEntryPriceValid(Quote? bid, decimal entryPrice)
        {
            return bid == null || entryPrice > bid.Value.Value;
        }

        /// <summary>
        /// A buy limit must be below the ask.
        /// </summary>
        public static bool IsBuyLimitOrderEntryPriceValid(Quote? ask, decimal entryPrice)
        {
            return ask == null || entryPrice < ask.Value.Value;
        }

        /// <summary>
        /// A sell stop must be below the bid.
        /// </summary>
        public static bool IsSellStopOrderEntryPriceValid(Quote? bid, decimal entryPrice)
        {
            return bid == null || entryPrice < bid.Value.Value;
        }

        /// <summary>
        /// A buy stop must be above the ask.
        /// </summary>
        public static bool IsBuyStopOrderEntryPriceValid(Quote? ask, decimal entryPrice)
        {
            return ask == null || entryPrice > ask.Value.Value;
        }
    }
}
