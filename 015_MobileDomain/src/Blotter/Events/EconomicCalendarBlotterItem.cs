/*
 * Economic calendar blotter entry that, unlike the read-only items, can be refreshed in place.
 * Update copies EventInfo from the newer item and then runs the base update. Its id is nullable,
 * unlike the other items.
 */
using System;

using Common.Domain.EconomicCalendar;

namespace Mobile.Domain.Blotter.Events
{
	public class EconomicCalendarBlotterItem : BlotterItemBase, IEconomicCalendarBlotterItem
	{
		/// <summary>
		/// This static field hides the enum type name inside the class, so the base call receives
		/// EconomicCalendar.
		/// </summary>
		public static readonly BlotterItemType BlotterItemType = BlotterItemType.EconomicCalendar;

		public EconomicCalendarBlotterItem(long? dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, IEconomicEventInfo eventInfo)
			: base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
		{
			EventInfo = eventInfo;
		}

		public IEconomicEventInfo EventInfo { get; private set; }

		public override void Update(IBlotterItem newItem)
		{
			// Throws InvalidCastException if newItem is a different kind of blotter item.
			var newEconomicCalendarBlotterItem = (EconomicCalendarBlotterItem)newItem;
			EventInfo = newEconomicCalendarBlotterItem.EventInfo;
			base.Update(newItem);
		}
	}
}
