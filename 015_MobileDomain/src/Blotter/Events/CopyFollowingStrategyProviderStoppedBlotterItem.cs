/*
 * Immutable blotter entry recorded when a followed strategy's provider stops. Its type is fixed to
 * CopyFollowingStrategyProviderStopped, and it keeps the shared ICopyInvestmentEventInfo as its
 * only payload beyond the base fields.
 */
using System;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Blotter.Events
{
    public class CopyFollowingStrategyProviderStoppedBlotterItem : BlotterItemBase,
        ICopyFollowingStrategyProviderStoppedBlotterItem
    {
        public CopyFollowingStrategyProviderStoppedBlotterItem(
            long dynamicAndNotUniqueId,
            DateTime utcItemTime,
            string analyticItemType,
            ICopyInvestmentEventInfo eventInfo
        )
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowingStrategyProviderStopped, utcItemTime,
                analyticItemType)
        {
            EventInfo = eventInfo;
        }

        public ICopyInvestmentEventInfo EventInfo { get; }
    }
}
