/*
 * Blotter entry for a started copy strategy provider. The base is given the fixed type
 * CopyStrategyProviderStarted, and the event details are held in read-only EventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events
{
	public class CopyStrategyStartedBlotterItem : BlotterItemBase, ICopyStrategyStartedBlotterItem
	{
		public CopyStrategyStartedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, ICopyStrategyEventInfo eventInfo)
			: base(dynamicAndNotUniqueId, BlotterItemType.CopyStrategyProviderStarted, utcItemTime, analyticItemType)
		{
			EventInfo = eventInfo;
		}

		public ICopyStrategyEventInfo EventInfo { get; }
	}
}
