/*
 * Orders historical trades by ascending creation time, then by deal id, using the same two fields
 * that HistoricalTradeKey compares for equality.
 */
using Common.Domain.Repositories.Collections.Sorting;

namespace Common.Domain.Trading.History
{
    public class HistoricalTradesComparer : ComparerBase<IHistoricalTrade>
    {
        protected override int CompareNotNullValues(IHistoricalTrade x, IHistoricalTrade y)
        {
            var tradeKey = x.Key;
            var otherTradeKey = y.Key;

            var result = tradeKey.CreateTime.CompareTo(otherTradeKey.CreateTime);

            if (result == 0)
            {
                // For example, two trades at the same instant sort with the smaller id first.
                return tradeKey.Id.CompareTo(otherTradeKey.Id);
            }

            return result;
        }
    }
}
