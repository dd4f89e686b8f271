/*
 * Immutable blotter entry for the start of following a strategy. Its type is fixed to
 * CopyFollowingStarted, and its whole payload sits in an ICopyInvestmentEventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events
{
    public class CopyFollowingStartedBlotterItem : BlotterItemBase, ICopyFollowingStartedBlotterItem
    {
        public CopyFollowingStartedBlotterItem(
            long dynamicAndNotUniqueId,
            DateTime utcItemTime,
            string analyticItemType,
            ICopyInvestmentEventInfo copyInvestmentEventInfo
        )
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowingStarted, utcItemTime, analyticItemType)
        {
            EventInfo = copyInvestmentEventInfo;
        }

        public ICopyInvestmentEventInfo EventInfo { get; }
    }
}
