/*
 * Blotter entry for a removed copy strategy provider. The base is given the fixed type
 * CopyStrategyProviderRemoved, and the event details are held in read-only EventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events
{
	public class CopyStrategyRemovedBlotterItem : BlotterItemBase, ICopyStrategyRemovedBlotterItem
	{
		public CopyStrategyRemovedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, ICopyStrategyEventInfo eventInfo)
			: base(dynamicAndNotUniqueId, BlotterItemType.CopyStrategyProviderRemoved, utcItemTime, analyticItemType)
		{
			EventInfo = eventInfo;
		}

		public ICopyStrategyEventInfo EventInfo { get; }
	}
}
