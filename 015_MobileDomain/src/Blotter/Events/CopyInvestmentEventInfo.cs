/*
 * Immutable payload shared by the copy-following blotter items. It holds the strategy name, ROI
 * series and all-time TWROI rate, deposit currency and digit count, one amount, the follower id
 * and the sub-account credentials.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Blotter.Events
{
    public class CopyInvestmentEventInfo : ICopyInvestmentEventInfo
    {
        public CopyInvestmentEventInfo(
            string strategyProviderName,
            IReadOnlyList<Roi> rois,
            decimal allTimeTwroiRate,
            string depositCurrency,
            int? depositCurrencyDigits,
            decimal amount,
            long followerId,
            ITraderCredentials subAccountTraderCredentials
        )
        {
            SubAccountTraderCredentials = subAccountTraderCredentials;
            StrategyProviderName = strategyProviderName;
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            DepositCurrency = depositCurrency;
            DepositCurrencyDigits = depositCurrencyDigits;
            Amount = amount;
            FollowerId = followerId;
        }

        public ITraderCredentials SubAccountTraderCredentials { get; }
        public string StrategyProviderName { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string DepositCurrency { get; }
        /// <summary>
        /// Nullable, unlike the int digit counts on the follower blotter items, so a reader of this
        /// value has to allow for null before using it with Amount.
        /// </summary>
        public int? DepositCurrencyDigits { get; }
        public decimal Amount { get; }
        public long FollowerId { get; }
    }
}
