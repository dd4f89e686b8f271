/*
 * Carries one paid-commissions record as a protobuf message. It holds the trader login,
 * environment, live flag, strategy provider id and name, balance, currency, management,
 * performance and volume fees, a total fee, a balance history id, a follower id and MoneyDigits.
 * Amounts are longs, with MoneyDigits exposed through IProtoMoneyDigits. Most fields are required;
 * VolumeFee and MoneyDigits are optional, and Log passes their presence flags.
 */
using System;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Mobile.Protobuf.Blotter
{
    [ProtoContract]
    public class ProtoPaidCommissionsItem : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;
        
        [ProtoMember(1, IsRequired = true, Name = @"traderLogin")]
        public long TraderLogin { get; set; }
        
        [ProtoMember(2, IsRequired = true, Name = @"environment")]
        public string Environment { get; set; }
        
        [ProtoMember(3, IsRequired = true, Name = @"live")]
        public bool Live { get; set; }
        
        [ProtoMember(4, IsRequired = true, Name = @"strategyProviderId")]
        public long StrategyProviderId { get; set; }
        
        [ProtoMember(5, IsRequired = true, Name = @"strategyProviderName")]
        public string StrategyProviderName { get; set; }
        
        [ProtoMember(6, IsRequired = true, Name = @"balance")]
        public long Balance { get; set; }
        
        [ProtoMember(7, IsRequired = true, Name = @"currency")]
        public string Currency { get; set; }
        
        [ProtoMember(8, IsRequired = true, Name = @"managementFee")]
        public long ManagementFee { get; set; }
        
        [ProtoMember(9, IsRequired = true, Name = @"performanceFee")]
        public long PerformanceFee { get; set; }
        
        /// <summary>
        /// VolumeFee is optional while the other two fees are required. It reads 0 when absent, and
        /// only ShouldSerializeVolumeFee tells that apart from a fee of 0.
        /// </summary>
        [ProtoMember(10, Name = @"volumeFee")]
        public long VolumeFee
        {
            get => __pbn__VolumeFee ?? 0L;
            set => __pbn__VolumeFee = value;
        }
        public bool ShouldSerializeVolumeFee() => __pbn__VolumeFee != null;
        public void ResetVolumeFee() => __pbn__VolumeFee = null;
        private long? __pbn__VolumeFee;
        
        /// <summary>
        /// TotalFee is its own required field. Nothing here derives it from the three fees, so it
        /// is sent and logged exactly as assigned.
        /// </summary>
        [ProtoMember(11, IsRequired = true, Name = @"totalFee")]
        public long TotalFee { get; set; }
        
        [ProtoMember(12, IsRequired = true, Name = @"balanceHistoryId")]
        public string BalanceHistoryId { get; set; }
        
        /// <summary>
        /// Unlike the received-commissions message, this record carries a required FollowerId at
        /// tag 13.
        /// </summary>
        [ProtoMember(13, IsRequired = true, Name = @"followerId")]
        public long FollowerId { get; set; }
        
        /// <summary>
        /// MoneyDigits is tag 14 here but tag 13 in the received-commissions message. The two
        /// classes share member names, not a wire layout, so bytes of one must not be read as the
        /// other. It reads 0U when absent.
        /// </summary>
        [ProtoMember(14, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? 0U;
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
        private uint? __pbn__MoneyDigits;

        /// <summary>
        /// Log covers every member. The two optional ones carry their presence flags so an unset
        /// value is not shown as a real 0.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
            => protoLogger.Property(TotalFee, nameof(TotalFee))
                .Property(BalanceHistoryId, nameof(BalanceHistoryId))
                .Property(Balance, nameof(Balance))
                .Property(Currency, nameof(Currency))
                .Property(StrategyProviderName, nameof(StrategyProviderName))
                .Property(StrategyProviderId, nameof(StrategyProviderId))
                .Property(ManagementFee, nameof(ManagementFee))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(PerformanceFee, nameof(PerformanceFee))
                .Property(VolumeFee, ShouldSerializeVolumeFee(), nameof(VolumeFee))
                .Property(TraderLogin, nameof(TraderLogin))
                .Property(Environment, nameof(Environment))
                .Property(FollowerId, nameof(FollowerId))
                .Property(Live, nameof(Live));
    }
}
