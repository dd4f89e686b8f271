/*
 * Immutable blotter entry for a change to a strategy's terms. Its type is fixed to
 * CopyStrategyProviderChanged, and all its strategy data sits in an ICopyStrategyEventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events
{
    public class CopyStrategyChangedBlotterItem : BlotterItemBase, ICopyStrategyChangedBlotterItem
    {
        public CopyStrategyChangedBlotterItem(
            long dynamicAndNotUniqueId,
            DateTime utcItemTime,
            string analyticItemType,
            ICopyStrategyEventInfo eventInfo
        )
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyStrategyProviderChanged, utcItemTime, analyticItemType)
        {
            EventInfo = eventInfo;
        }

        public ICopyStrategyEventInfo EventInfo { get; }
    }
}
