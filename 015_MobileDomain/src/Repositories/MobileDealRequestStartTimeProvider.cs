/*
 * Supplies the start of the deal request window as one calendar month before the current server
 * UTC time.
 */
using System;
using Common.Domain.Repositories.Deals;
using Common.Domain.Time;
using Core.Container.Attributes;

namespace Mobile.Domain.Repositories
{
    [Export(InstanceKind.Single, typeof(IDealRequestStartTimeProvider))]
    public class MobileDealRequestStartTimeProvider : IDealRequestStartTimeProvider
    {
        private readonly IObsoleteTimeService _timeService;

        public MobileDealRequestStartTimeProvider(IObsoleteTimeService timeService)
        {
            _timeService = timeService;
        }

        public DateTime GetDealRequestStartTime()
        {
            // AddMonths clamps the day, so from a month's last day the result is the last day of a
            // shorter previous month.
            return _timeService.ServerUtcNow.AddMonths(-1);
        }
    }
}
