/*
 * Pairs the deal being offset with the volume taken from it.
 */
using Common.Domain.Deals;

namespace Common.Domain.Trading.Deals
{
    public interface IDealOffset
    {
        IBaseDeal OffsettedDeal { get; }
        decimal Volume { get; }
    }
}
