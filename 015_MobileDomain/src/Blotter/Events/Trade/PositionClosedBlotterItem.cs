/*
 * Blotter entry for a closed position. The hiding static BlotterItemType field passes
 * PositionClosed to the base, and the close details sit in read-only EventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public class PositionClosedBlotterItem : BlotterItemBase, IPositionClosedBlotterItem
	{
		public static readonly BlotterItemType BlotterItemType = BlotterItemType.PositionClosed;

		public PositionClosedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, IPositionClosedEventInfo eventInfo)
			: base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
		{
			EventInfo = eventInfo;
		}

		public IPositionClosedEventInfo EventInfo { get; }
	}
}
