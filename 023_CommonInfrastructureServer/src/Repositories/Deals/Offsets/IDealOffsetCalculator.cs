/*
 * Takes domain deals and returns offset collections directly, unlike the storage interface, which
 * reports through an event.
 */
using System.Collections.Generic;
using Common.Domain.Deals;
using Common.Domain.Trading.Deals;

namespace Common.Infrastructure.Server.Repositories.Deals.Offsets
{
    public interface IDealOffsetCalculator
    {
        IEnumerable<IDealOffsetCollection> AddDeals(IEnumerable<IBaseDeal> deals);
    }
}
