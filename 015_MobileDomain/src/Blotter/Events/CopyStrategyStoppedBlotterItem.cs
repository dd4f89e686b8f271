/*
 * Blotter entry for a stopped copy strategy provider. The base is given the fixed type
 * CopyStrategyProviderStopped, and the event details are held in read-only EventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events
{
	public class CopyStrategyStoppedBlotterItem : BlotterItemBase, ICopyStrategyStoppedBlotterItem
	{
		public CopyStrategyStoppedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, ICopyStrategyEventInfo eventInfo)
			: base(dynamicAndNotUniqueId, BlotterItemType.CopyStrategyProviderStopped, utcItemTime, analyticItemType)
		{
			EventInfo = eventInfo;
		}

		public ICopyStrategyEventInfo EventInfo { get; }
	}
}
