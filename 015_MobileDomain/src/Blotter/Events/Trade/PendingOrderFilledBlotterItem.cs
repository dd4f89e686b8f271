/*
 * Blotter entry for a filled pending order. The hiding static BlotterItemType field passes
 * PendingOrderFilled to the base, and the details sit in read-only EventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public class PendingOrderFilledBlotterItem : BlotterItemBase, IPendingOrderFilledBlotterItem
	{
		public static readonly BlotterItemType BlotterItemType = BlotterItemType.PendingOrderFilled;

		public PendingOrderFilledBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType,
			IPendingOrderFilledEventInfo eventInfo)
			: base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
		{
			EventInfo = eventInfo;
		}

		public IPendingOrderFilledEventInfo EventInfo { get; }
	}
}
