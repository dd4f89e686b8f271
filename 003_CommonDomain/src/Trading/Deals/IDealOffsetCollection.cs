/*
 * Groups a closing deal with the list of deal offsets attached to it.
 */
using System.Collections.Generic;
using Common.Domain.Deals;

namespace Common.Domain.Trading.Deals
{
    public interface IDealOffsetCollection
    {
        IList<IDealOffset> Offsets { get; }
        IBaseDeal ClosingDeal { get; }
    }
}
