/*
 * Holds news as mixed items, as events and as groups; FindNewsInfo looks an event up by id, and
 * ContainsSameNews compares against another collection.
 */
namespace Common.Domain.EconomicCalendar
{
	public interface INewsCollection
    {
        IEconomicCalendarItemInfo[] NewsItems { get; }

        IEconomicEventInfo[] NewsInfos { get; }

        IEconomicEventGroupInfo[] NewGroups { get; }

		IEconomicEventInfo FindNewsInfo(string id);

        bool ContainsSameNews(INewsCollection otherCollection);
    }
}
