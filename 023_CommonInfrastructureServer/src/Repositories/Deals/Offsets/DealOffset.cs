/*
 * Records one matched portion produced by the offset calculator: the earlier deal that was offset
 * and the volume taken from it, both fixed at construction.
 */
using System.Diagnostics;
using Common.Domain.Deals;
using Common.Domain.Trading.Deals;

namespace Common.Infrastructure.Server.Repositories.Deals.Offsets
{
    [DebuggerDisplay("DID{OffsettedDeal.Id}, volume: {Volume}")]
    public class DealOffset : IDealOffset
    {
        public IBaseDeal OffsettedDeal { get; private set; }
        public decimal Volume { get; private set; }

        public DealOffset(IBaseDeal offsettedDeal, decimal volume)
        {
            OffsettedDeal = offsettedDeal;
            Volume = volume;
        }
    }
}
