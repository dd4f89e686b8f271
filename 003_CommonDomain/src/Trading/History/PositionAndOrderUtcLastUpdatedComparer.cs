/*
 * Orders objects by last update time, newest first, because y's time is compared to x's.
 */
using Common.Domain.Repositories.Collections.Sorting;

namespace Common.Domain.Trading.History
{
    public class PositionAndOrderUtcLastUpdatedComparer : ComparerBase<IDomainObjectWithId>
    {
        protected override int CompareNotNullValues(IDomainObjectWithId x, IDomainObjectWithId y)
        {
            // Both arguments must also implement IHasUtcLastUpdateTime; otherwise the cast throws
            // InvalidCastException.
            var tradeInX = (IHasUtcLastUpdateTime)x;
            var tradeInY = (IHasUtcLastUpdateTime)y;

            return tradeInY.UtcLastUpdateTime.CompareTo(tradeInX.UtcLastUpdateTime);
        }
    }
}
