/*
 * Supplies the start time used for deal requests.
 */
using System;

namespace Common.Domain.Repositories.Deals
{
    public interface IDealRequestStartTimeProvider
    {
        DateTime GetDealRequestStartTime();
    }
}
