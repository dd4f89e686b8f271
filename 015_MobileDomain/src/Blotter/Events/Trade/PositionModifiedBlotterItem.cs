/*
 * Blotter entry for a modified position. The hiding static BlotterItemType field passes
 * PositionModified to the base, and the details sit in read-only EventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public class PositionModifiedBlotterItem : BlotterItemBase, IPositionModifiedBlotterItem
	{
		public static readonly BlotterItemType BlotterItemType = BlotterItemType.PositionModified;

		public PositionModifiedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, IPositionModifiedEventInfo eventInfo)
			: base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
		{
			EventInfo = eventInfo;
		}

		public IPositionModifiedEventInfo EventInfo { get; }
	}
}
