/*
 * Immutable blotter entry recorded when a followed strategy's provider resumes. Its type is fixed
 * to CopyFollowingStrategyProviderResumed, and it keeps the shared ICopyInvestmentEventInfo as its
 * only payload beyond the base fields.
 */
using System;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Blotter.Events
{
    public class CopyFollowingStrategyProviderResumedBlotterItem : BlotterItemBase,
        ICopyFollowingStrategyProviderResumedBlotterItem
    {
        public CopyFollowingStrategyProviderResumedBlotterItem(
            long dynamicAndNotUniqueId,
            DateTime utcItemTime,
            string analyticItemType,
            ICopyInvestmentEventInfo eventInfo
        )
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowingStrategyProviderResumed, utcItemTime,
                analyticItemType)
        {
            EventInfo = eventInfo;
        }

        public ICopyInvestmentEventInfo EventInfo { get; }
    }
}
