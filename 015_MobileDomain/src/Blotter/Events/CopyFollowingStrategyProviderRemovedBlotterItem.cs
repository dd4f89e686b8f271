/*
 * Immutable blotter entry recorded when a followed strategy's provider is removed. Its type is
 * fixed to CopyFollowingStrategyProviderRemoved, and all its data sits in the shared
 * ICopyInvestmentEventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events
{
    public class CopyFollowingStrategyProviderRemovedBlotterItem : BlotterItemBase,
        ICopyFollowingStrategyProviderRemovedBlotterItem
    {
        public CopyFollowingStrategyProviderRemovedBlotterItem(
            long dynamicAndNotUniqueId,
            DateTime utcItemTime,
            string analyticItemType,
            ICopyInvestmentEventInfo eventInfo
        ) : base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowingStrategyProviderRemoved, utcItemTime,
            analyticItemType)
        {
            EventInfo = eventInfo;
        }

        public ICopyInvestmentEventInfo EventInfo { get; }
    }
}
