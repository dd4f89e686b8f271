/*
 * Immutable blotter entry recorded when a copy follower withdraws funds from a strategy. It holds
 * the ROI series and all-time TWROI rate, the investment currency with its digit count, the
 * provider name and id, the follower nickname, the withdrawn amount, the live total invested, the
 * follower environment and trader credentials. The item type is fixed to
 * CopyFollowerWithdrewFunds.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Blotter.Events
{
    public class CopyFollowerWithdrewFundsBlotterItem : BlotterItemBase, ICopyFollowerWithdrewFundsBlotterItem
    {
        /// <summary>
        /// The withdrawalAmount parameter becomes WithdrawnAmount and investorNickname becomes
        /// FollowerNickname. The order of the assignments has no effect, since each sets an
        /// independent get-only property.
        /// </summary>
        public CopyFollowerWithdrewFundsBlotterItem(
            long dynamicAndNotUniqueId,
            DateTime utcItemTime,
            string analyticItemType,
            IReadOnlyList<Roi> rois,
            decimal allTimeTwroiRate,
            string investmentCurrency,
            int depositCurrencyDigits,
            string strategyProviderName,
            string investorNickname,
            decimal withdrawalAmount,
            decimal totalLiveInvestedFunds,
            long strategyProviderId,
            EnvironmentType followerEnvironmentType,
            ITraderCredentials traderCredentials
        ) : base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowerWithdrewFunds, utcItemTime, analyticItemType)
        {
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            InvestmentCurrency = investmentCurrency;
            DepositCurrencyDigits = depositCurrencyDigits;
            StrategyProviderName = strategyProviderName;
            FollowerNickname = investorNickname;
            WithdrawnAmount = withdrawalAmount;
            TotalLiveInvestedFunds = totalLiveInvestedFunds;
            StrategyProviderId = strategyProviderId;
            FollowerEnvironmentType = followerEnvironmentType;
            TraderCredentials = traderCredentials;
        }

        public ITraderCredentials TraderCredentials { get; }
        public string StrategyProviderName { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string InvestmentCurrency { get; }
        public int DepositCurrencyDigits { get; }
        public string FollowerNickname { get; }
        /// <summary>
        /// Stored exactly as passed; it is not subtracted from TotalLiveInvestedFunds here.
        /// </summary>
        public decimal WithdrawnAmount { get; }
        public decimal TotalLiveInvestedFunds { get; }
        public long StrategyProviderId { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
    }
}
