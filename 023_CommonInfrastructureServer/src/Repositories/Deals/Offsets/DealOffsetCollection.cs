/*
 * Groups the offsets made by one closing deal. The calculator creates it on the first match and
 * appends one DealOffset for each open deal the closing deal consumes.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Common.Domain.Deals;
using Common.Domain.Trading.Deals;

namespace Common.Infrastructure.Server.Repositories.Deals.Offsets
{
    [DebuggerDisplay("DID{ClosingDeal.Id} offseting {Offsets.Count} deals")]
    public class DealOffsetCollection : IDealOffsetCollection
    {
        public IList<IDealOffset> Offsets { get; private set; }
        public IBaseDeal ClosingDeal { get; private set; }

        public DealOffsetCollection(IBaseDeal closing)
        {
            ClosingDeal = closing;
            Offsets = new List<IDealOffset>();
        }
    }
}
