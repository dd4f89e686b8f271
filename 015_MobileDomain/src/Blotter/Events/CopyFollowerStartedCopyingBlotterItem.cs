/*
 * Immutable blotter entry recorded when a copy follower starts copying a strategy. It carries the
 * ROI series and all-time TWROI rate, the investment currency and its digit count, the provider
 * name and id, the follower nickname, the invested amount, the live total invested, the follower
 * environment and trader credentials. Its type is fixed to CopyFollowerStartedCopying in the base
 * call.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Blotter.Events
{
    public class CopyFollowerStartedCopyingBlotterItem : BlotterItemBase, ICopyFollowerStartedCopyingBlotterItem
    {
        /// <summary>
        /// The parameter list matches the created-copying item's, so the same values can build
        /// either entry; only the item type passed to the base differs. investorNickname is exposed
        /// as FollowerNickname.
        /// </summary>
        public CopyFollowerStartedCopyingBlotterItem(
            long dynamicAndNotUniqueId,
            DateTime utcItemTime,
            string analyticItemType,
            IReadOnlyList<Roi> rois,
            decimal allTimeTwroiRate,
            string investmentCurrency,
            int depositCurrencyDigits,
            string strategyProviderName,
            string investorNickname,
            decimal investmentAmount,
            decimal totalLiveInvestedFunds,
            long strategyProviderId,
            EnvironmentType followerEnvironmentType,
            ITraderCredentials traderCredentials
        ) : base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowerStartedCopying, utcItemTime, analyticItemType)
        {
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            InvestmentCurrency = investmentCurrency;
            DepositCurrencyDigits = depositCurrencyDigits;
            StrategyProviderName = strategyProviderName;
            FollowerNickname = investorNickname;
            InvestmentAmount = investmentAmount;
            TotalLiveInvestedFunds = totalLiveInvestedFunds;
            StrategyProviderId = strategyProviderId;
            FollowerEnvironmentType = followerEnvironmentType;
            TraderCredentials = traderCredentials;
        }

        public ITraderCredentials TraderCredentials { get; }
        public int DepositCurrencyDigits { get; }
        public string StrategyProviderName { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string InvestmentCurrency { get; }
        public string FollowerNickname { get; }
        public decimal InvestmentAmount { get; }
        /// <summary>
        /// Held apart from InvestmentAmount: InvestmentAmount comes from investmentAmount and this
        /// value from totalLiveInvestedFunds, with no sum taken here.
        /// </summary>
        public decimal TotalLiveInvestedFunds { get; }
        public long StrategyProviderId { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
    }
}
