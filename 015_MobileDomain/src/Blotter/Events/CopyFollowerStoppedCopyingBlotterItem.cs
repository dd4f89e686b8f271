/*
 * Immutable blotter entry recorded when a copy follower stops copying a strategy. Unlike the
 * funding entries, it carries no investment currency, digit count or amount. It holds the ROI
 * series, all-time TWROI rate, provider name and id, follower nickname, live total invested,
 * follower environment and credentials, with the type fixed to CopyFollowerStoppedCopying.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Blotter.Events
{
    public class CopyFollowerStoppedCopyingBlotterItem : BlotterItemBase, ICopyFollowerStoppedCopyingBlotterItem
    {
        /// <summary>
        /// investorNickname becomes FollowerNickname. Everything else maps to the property of the
        /// matching name, and each is assigned once.
        /// </summary>
        public CopyFollowerStoppedCopyingBlotterItem(
            long dynamicAndNotUniqueId,
            DateTime utcItemTime,
            string analyticItemType,
            IReadOnlyList<Roi> rois,
            decimal allTimeTwroiRate,
            string strategyProviderName,
            string investorNickname,
            decimal totalLiveInvestedFunds,
            long strategyProviderId,
            EnvironmentType followerEnvironmentType,
            ITraderCredentials traderCredentials
        ) : base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowerStoppedCopying, utcItemTime, analyticItemType)
        {
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            StrategyProviderName = strategyProviderName;
            FollowerNickname = investorNickname;
            TotalLiveInvestedFunds = totalLiveInvestedFunds;
            StrategyProviderId = strategyProviderId;
            FollowerEnvironmentType = followerEnvironmentType;
            TraderCredentials = traderCredentials;
        }

        public ITraderCredentials TraderCredentials { get; }
        public string StrategyProviderName { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string FollowerNickname { get; }
        /// <summary>
        /// The only amount this entry holds, and it has no currency field beside it in this class.
        /// </summary>
        public decimal TotalLiveInvestedFunds { get; }
        public long StrategyProviderId { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
    }
}
