/*
 * AddDeals returns nothing, and calculated offsets arrive later through OffsetsCalculated.
 * IsCalculating and its change event show whether work is in progress, and Clear and disposal
 * handle teardown.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Deals;
using Common.Domain.Trading.Deals;

namespace Common.Infrastructure.Server.Repositories.Deals.Offsets
{
    public interface IDealOffsetsStorage : IDisposable
    {
        event Action<IEnumerable<IDealOffsetCollection>> OffsetsCalculated;

        void AddDeals(IEnumerable<IBaseDeal> deals);

        void Clear();

        bool IsCalculating { get; }
        event Action IsCalculatingChanged;
    }
}
