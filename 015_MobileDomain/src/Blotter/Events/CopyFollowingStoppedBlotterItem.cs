/*
 * Immutable blotter entry for the end of following a strategy. Its type is fixed to
 * CopyFollowingStopped, and its whole payload sits in an ICopyInvestmentEventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events
{
    public class CopyFollowingStoppedBlotterItem : BlotterItemBase, ICopyFollowingStoppedBlotterItem
    {
        public CopyFollowingStoppedBlotterItem(
            long dynamicAndNotUniqueId,
            DateTime utcItemTime,
            string analyticItemType,
            ICopyInvestmentEventInfo copyInvestmentEventInfo
        )
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowingStopped, utcItemTime, analyticItemType)
        {
            EventInfo = copyInvestmentEventInfo;
        }

        public ICopyInvestmentEventInfo EventInfo { get; }
    }
}
