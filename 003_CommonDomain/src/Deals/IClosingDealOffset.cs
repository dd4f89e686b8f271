/*
 * One offset entry for a closing deal: the deal id, filled volume, execution time and price.
 */
using System;

namespace Common.Domain.Deals
{
    public interface IClosingDealOffset
    {
        long DealId { get; }

        decimal FilledVolume { get; }

        DateTime ExecutionTime { get; }

        decimal ExecutionPrice { get; }
    }
}
