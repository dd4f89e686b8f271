/*
 * Immutable blotter entry for commissions a follower paid to a strategy provider. It holds the
 * paid amount, the transaction id text, the current balance and its currency, the provider name
 * and id, the management and performance fees, the follower id and the sub-account credentials.
 * The type is fixed to CopyPaidCommissions.
 */
using System;
using Common.Domain.Account;

namespace Mobile.Domain.Blotter.Events
{
    public class CopyPaidCommissionsBlotterItem : BlotterItemBase, ICopyPaidCommissionsBlotterItem
    {
        /// <summary>
        /// The receivedAmount parameter becomes PaidAmount, and the single transactionId string
        /// becomes TransactionIds; the string is stored as given, not split.
        /// </summary>
        public CopyPaidCommissionsBlotterItem(
            long dynamicAndNotUniqueId,
            DateTime utcItemTime,
            string analyticItemType,
            decimal receivedAmount,
            string transactionId,
            decimal currentBalance,
            string currency,
            string strategyProviderName,
            long strategyProviderId,
            decimal managementFee,
            decimal performanceFee,
            long followerId,
            ITraderCredentials subAccountTraderCredentials
        )
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyPaidCommissions, utcItemTime, analyticItemType)
        {
            PaidAmount = receivedAmount;
            StrategyProviderName = strategyProviderName;
            StrategyProviderId = strategyProviderId;
            PerformanceFee = performanceFee;
            FollowerId = followerId;
            ManagementFee = managementFee;
            TransactionIds = transactionId;
            CurrentBalance = currentBalance;
            Currency = currency;
            SubAccountTraderCredentials = subAccountTraderCredentials;
        }


        public decimal PaidAmount { get; }
        public string TransactionIds { get; }
        public string StrategyProviderName { get; }
        public long StrategyProviderId { get; }
        public decimal CurrentBalance { get; }
        public string Currency { get; }
        public decimal ManagementFee { get; }

        public decimal PerformanceFee { get; }

        /// <summary>
        /// Present here, while the received-commissions item has no follower id and adds VolumeFee
        /// instead, so code handling both kinds cannot assume the same fields.
        /// </summary>
        public long FollowerId { get; }

        public ITraderCredentials SubAccountTraderCredentials { get; }
    }
}
