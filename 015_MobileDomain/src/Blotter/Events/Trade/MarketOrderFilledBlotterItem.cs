/*
 * Blotter entry for a filled market order. The hiding static BlotterItemType field supplies
 * MarketOrderFilled to the base, and the fill details sit in read-only EventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public class MarketOrderFilledBlotterItem : BlotterItemBase, IMarketOrderFilledBlotterItem
	{
		public static readonly BlotterItemType BlotterItemType = BlotterItemType.MarketOrderFilled;

		public MarketOrderFilledBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, IMarketOrderFilledEventInfo eventInfo)
			: base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
		{
			EventInfo = eventInfo;
		}

		public IMarketOrderFilledEventInfo EventInfo { get; }
	}
}
