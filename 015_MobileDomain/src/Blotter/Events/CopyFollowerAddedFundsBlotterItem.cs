/*
 * Immutable blotter entry recorded when a copy follower adds funds to a strategy. It holds the
 * strategy's ROI series and all-time TWROI rate, the investment currency with its digit count, the
 * provider name and id, the follower nickname, the added amount, the live total invested, the
 * follower environment and trader credentials. The item type is fixed to CopyFollowerAddedFunds,
 * so callers supply only the payload.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Blotter.Events
{
    public class CopyFollowerAddedFundsBlotterItem : BlotterItemBase, ICopyFollowerAddedFundsBlotterItem
    {
        /// <summary>
        /// The investorNickname parameter becomes FollowerNickname and additionalInvestment becomes
        /// AdditionalInvestedAmount. Each value is set once here; only the base Update later
        /// changes the id and time.
        /// </summary>
        public CopyFollowerAddedFundsBlotterItem(
            long dynamicAndNotUniqueId,
            DateTime utcItemTime,
            string analyticItemType,
            IReadOnlyList<Roi> rois,
            decimal allTimeTwroiRate,
            string investmentCurrency,
            int depositCurrencyDigits,
            string strategyProviderName,
            string investorNickname,
            decimal additionalInvestment,
            decimal totalLiveInvestedFunds,
            long strategyProviderId,
            EnvironmentType followerEnvironmentType,
            ITraderCredentials traderCredentials
        ) : base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowerAddedFunds, utcItemTime, analyticItemType)
        {
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            InvestmentCurrency = investmentCurrency;
            DepositCurrencyDigits = depositCurrencyDigits;
            StrategyProviderName = strategyProviderName;
            FollowerNickname = investorNickname;
            AdditionalInvestedAmount = additionalInvestment;
            TotalLiveInvestedFunds = totalLiveInvestedFunds;
            StrategyProviderId = strategyProviderId;
            FollowerEnvironmentType = followerEnvironmentType;
            TraderCredentials = traderCredentials;
        }

        public ITraderCredentials TraderCredentials { get; }
        public string StrategyProviderName { get; }
        /// <summary>
        /// Carried beside InvestmentCurrency as a plain count; nothing in this class rounds amounts
        /// with it.
        /// </summary>
        public int DepositCurrencyDigits { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string InvestmentCurrency { get; }
        public string FollowerNickname { get; }
        public decimal AdditionalInvestedAmount { get; }
        public decimal TotalLiveInvestedFunds { get; }
        public long StrategyProviderId { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
    }
}
