/*
 * Blotter entry of type Unknown that keeps the raw integer protocol event type, so the original
 * event kind stays available.
 */
using System;

namespace Mobile.Domain.Blotter.Events
{
	public class UnknownBlotterItem : BlotterItemBase, IUnknownBlotterItem
	{
		public UnknownBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, int protocolEventType)
			: base(dynamicAndNotUniqueId, BlotterItemType.Unknown, utcItemTime, analyticItemType)
		{
			ProtocolEventType = protocolEventType;
		}

		public int ProtocolEventType { get; }
	}
}
