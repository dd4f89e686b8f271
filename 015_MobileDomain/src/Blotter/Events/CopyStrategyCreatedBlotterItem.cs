/*
 * Immutable blotter entry for a newly created strategy. Its type is fixed to
 * CopyStrategyProviderCreated, and it holds the same ICopyStrategyEventInfo payload as the
 * changed-strategy entry.
 */
using System;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Blotter.Events
{
    public class CopyStrategyCreatedBlotterItem : BlotterItemBase, ICopyStrategyCreatedBlotterItem
    {
        public CopyStrategyCreatedBlotterItem(
            long dynamicAndNotUniqueId,
            DateTime utcItemTime,
            string analyticItemType,
            ICopyStrategyEventInfo eventInfo
        ) : base(dynamicAndNotUniqueId, BlotterItemType.CopyStrategyProviderCreated, utcItemTime, analyticItemType)
        {
            EventInfo = eventInfo;
        }

        public ICopyStrategyEventInfo EventInfo { get; }
    }
}
