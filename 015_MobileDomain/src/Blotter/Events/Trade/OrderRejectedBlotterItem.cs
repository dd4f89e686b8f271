/*
 * Blotter entry for a rejected order. The hiding static BlotterItemType field passes OrderRejected
 * to the base, and the rejection details sit in read-only EventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public class OrderRejectedBlotterItem : BlotterItemBase, IOrderRejectedBlotterItem
	{
		public static readonly BlotterItemType BlotterItemType = BlotterItemType.OrderRejected;

		public OrderRejectedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, IOrderRejectedEventInfo eventInfo)
			: base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
		{
			EventInfo = eventInfo;
		}

		public IOrderRejectedEventInfo EventInfo { get; }
	}
}
