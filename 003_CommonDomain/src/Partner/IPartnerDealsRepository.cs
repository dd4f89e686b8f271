/*
 * Partner deals repository whose items are requested for a range from fromTime to toTime.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;

namespace Common.Domain.Partner
{
    public interface IPartnerDealsRepository : ICustomRangeRepository<PartnerDeal>
    {
        void RequestItems(DateTime fromTime, DateTime toTime);
    }
}
