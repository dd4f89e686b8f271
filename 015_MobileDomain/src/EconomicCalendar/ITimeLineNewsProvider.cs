/*
 * Declares an extended ready-status provider that arranges a sequence of economic event infos into
 * an INewsCollection with groups.
 */
using Common.Domain.Application.Ready;
using Common.Domain.EconomicCalendar;
using System.Collections.Generic;

namespace Mobile.Domain.EconomicCalendar
{
    public interface ITimeLineNewsProvider : IReadyStatusProviderExtended
    {
        INewsCollection GetNewsWithGroups(IEnumerable<IEconomicEventInfo> news);
    }
}
