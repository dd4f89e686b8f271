/*
 * Protobuf contract for a single deal as seen from an introducing broker's side: login, symbol,
 * filled volume, execution time, IB commission, pocket commission and markup, and whether IB
 * commissions were paid, all required. Rebate and money digits are optional, using nullable
 * backing fields whose ShouldSerialize methods control whether they are written. The deal id acts
 * as Id, and the execution timestamp feeds the IStampable creation stamp.
 */
using System;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoIntroducingBrokerDeal : IExtensible, ILoggableProtoObject, IStampable<DateTime>, IId, IProtoMoneyDigits
    {
        [ProtoMember(1, IsRequired = true, Name = @"dealId")]
        public long DealId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"login")]
        public long Login { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"filledVolume")]
        public long FilledVolume { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"executionTimestamp")]
        public long ExecutionTimestamp { get; set; }

        [ProtoMember(6, IsRequired = true, Name = @"introducingBrokerCommission")]
        public long IntroducingBrokerCommission { get; set; }

        [ProtoMember(7, IsRequired = true, Name = @"pocketCommission")]
        public long PocketCommission { get; set; }

        [ProtoMember(8, IsRequired = true, Name = @"pocketMarkup")]
        public long PocketMarkup { get; set; }

        [ProtoMember(9, IsRequired = true, Name = @"ibCommissionsPaid")]
        public bool IbCommissionsPaid { get; set; }

        /// <summary>
        /// Unset Rebate reads as 0 but is not serialized. Setting it to 0 explicitly makes it
        /// present and written.
        /// </summary>
        private long? __pbn__Rebate;
        [ProtoMember(10, Name = @"rebate")]
        public long Rebate
        {
            get => __pbn__Rebate ?? default;
            set => __pbn__Rebate = value;
        }
        public bool ShouldSerializeRebate() => __pbn__Rebate != null;
        /// <summary>
        /// Assigning default to the long? backing field stores null, so the field returns to unset
        /// rather than to an explicit 0.
        /// </summary>
        public void ResetRebate() => __pbn__Rebate = default;

        /// <summary>
        /// As with Rebate, an unset value reads as 0. ShouldSerializeMoneyDigits is the only way to
        /// tell it apart from an explicit 0.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(11, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = default;

        /// <summary>
        /// Id is read-only here and mirrors DealId; changing DealId changes Id.
        /// </summary>
        public long Id => DealId;

        /// <summary>
        /// Every field is logged, in an order that differs from the tag order. Only Rebate and
        /// MoneyDigits carry presence flags, because only they are optional.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(DealId, nameof(DealId))
            .Property(ExecutionTimestamp, nameof(ExecutionTimestamp))
            .Property(FilledVolume, nameof(FilledVolume))
            .Property(IbCommissionsPaid, nameof(IbCommissionsPaid))
            .Property(IntroducingBrokerCommission, nameof(IntroducingBrokerCommission))
            .Property(PocketCommission, nameof(PocketCommission))
            .Property(PocketMarkup, nameof(PocketMarkup))
            .Property(SymbolId, nameof(SymbolId))
            .Property(Login, nameof(Login))
            .Property(Rebate, ShouldSerializeRebate(), nameof(Rebate))
            .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits));

        /// <summary>
        /// The creation stamp is the execution time, read as a millisecond count. No separate
        /// creation time is stored for a deal.
        /// </summary>
        public DateTime CreationStamp =>
            UnixTimeFormatHelper.GetDateTimeFromMilliseconds(ExecutionTimestamp);

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
