/*
 * Immutable blotter entry for commissions a strategy provider received. It holds the received
 * amount, the transaction id, the current balance and its currency, the provider name and id,
 * management, performance and volume fees, and the sub-account credentials. The type is fixed to
 * CopyReceivedCommissions.
 */
using System;
using Common.Domain.Account;

namespace Mobile.Domain.Blotter.Events
{
    public class CopyReceivedCommissionsBlotterItem : BlotterItemBase, ICopyReceivedCommissionsBlotterItem
    {
        /// <summary>
        /// Each parameter maps to the property of the matching name, with receivedAmount going to
        /// ReceivedAmount. VolumeFee is set last, but no assignment depends on another.
        /// </summary>
        public CopyReceivedCommissionsBlotterItem(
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
            decimal volumeFee,
            ITraderCredentials subAccountTraderCredentials
        )
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyReceivedCommissions, utcItemTime, analyticItemType)
        {
            ReceivedAmount = receivedAmount;
            StrategyProviderName = strategyProviderName;
            StrategyProviderId = strategyProviderId;
            PerformanceFee = performanceFee;
            ManagementFee = managementFee;
            TransactionId = transactionId;
            CurrentBalance = currentBalance;
            Currency = currency;
            SubAccountTraderCredentials = subAccountTraderCredentials;
            VolumeFee = volumeFee;
        }

        public decimal ReceivedAmount { get; }
        public string TransactionId { get; }
        public string StrategyProviderName { get; }
        public long StrategyProviderId { get; }
        public decimal CurrentBalance { get; }
        public string Currency { get; }
        public decimal ManagementFee { get; }

        public decimal PerformanceFee { get; }
        /// <summary>
        /// Found only on this commission entry, not on the paid-commissions one; stored as passed.
        /// </summary>
        public decimal VolumeFee { get; }
        public ITraderCredentials SubAccountTraderCredentials { get; }
    }
}
