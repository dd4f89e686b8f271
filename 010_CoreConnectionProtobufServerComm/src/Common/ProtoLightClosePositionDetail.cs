/*
 * Holds the money figures of a position close. Five required fields (entry price, profit, swap,
 * commission, balance) are always written, and ten optional ones use nullable backing fields, so
 * protobuf-net writes each only when it was set. Every optional getter returns 0 when its field is
 * absent, which matches an explicit 0, so code that must tell them apart calls the matching
 * ShouldSerialize method. The class also declares IProtoMoneyDigits and carries its own
 * MoneyDigits count.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Compact close-position detail kept with a cached closing deal.
    /// </summary>
    [ProtoContract]
    public class ProtoLightClosePositionDetail : IExtensible, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The only floating-point required field; the amounts below are whole-number longs.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"entryPrice")]
        public double EntryPrice { get; set; }

        /// <summary>
        /// Required longs are written even when 0, so a close with zero profit still sends profit
        /// 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"profit")]
        public long Profit { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"swap")]
        public long Swap { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"commission")]
        public long Commission { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"balance")]
        public long Balance { get; set; }

        private double? __pbn__QuoteToDepositConversionRate;
        [ProtoMember(6, Name = @"quoteToDepositConversionRate")]
        public double QuoteToDepositConversionRate
        {
            // Unset reads 0.0, not 1.0; check ShouldSerializeQuoteToDepositConversionRate before
            // multiplying by it.
            get => __pbn__QuoteToDepositConversionRate ?? default;
            set => __pbn__QuoteToDepositConversionRate = value;
        }
        public bool ShouldSerializeQuoteToDepositConversionRate() => __pbn__QuoteToDepositConversionRate != null;
        public void ResetQuoteToDepositConversionRate() => __pbn__QuoteToDepositConversionRate = null;

        private long? __pbn__ClosedVolume;
        [ProtoMember(7, Name = @"closedVolume")]
        public long ClosedVolume
        {
            // Example: a detail read without field 7 gives ClosedVolume 0 and
            // ShouldSerializeClosedVolume false; assigning 0 keeps the getter at 0 but turns
            // ShouldSerialize true, so field 7 is then written.
            get => __pbn__ClosedVolume ?? default;
            set => __pbn__ClosedVolume = value;
        }
        public bool ShouldSerializeClosedVolume() => __pbn__ClosedVolume != null;
        public void ResetClosedVolume() => __pbn__ClosedVolume = null;

        private long? __pbn__BalanceVersion;
        [ProtoMember(8, Name = @"balanceVersion")]
        public long BalanceVersion
        {
            get => __pbn__BalanceVersion ?? default;
            set => __pbn__BalanceVersion = value;
        }
        public bool ShouldSerializeBalanceVersion() => __pbn__BalanceVersion != null;
        public void ResetBalanceVersion() => __pbn__BalanceVersion = null;

        private long? __pbn__ClosedStake;
        [ProtoMember(9, Name = @"closedStake")]
        public long ClosedStake
        {
            // ClosedStake is tracked apart from ClosedVolume, and each has its own presence flag.
            get => __pbn__ClosedStake ?? default;
            set => __pbn__ClosedStake = value;
        }
        public bool ShouldSerializeClosedStake() => __pbn__ClosedStake != null;
        public void ResetClosedStake() => __pbn__ClosedStake = null;

        private long? __pbn__IntroducingBrokerCommission;
        [ProtoMember(10, Name = @"introducingBrokerCommission")]
        public long IntroducingBrokerCommission
        {
            // As with every optional amount here, the getter cannot tell absent from 0;
            // ResetIntroducingBrokerCommission returns the field to absent.
            get => __pbn__IntroducingBrokerCommission ?? default;
            set => __pbn__IntroducingBrokerCommission = value;
        }
        public bool ShouldSerializeIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission != null;
        public void ResetIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission = null;

        private long? __pbn__MirroringCommission;
        [ProtoMember(11, Name = @"mirroringCommission")]
        public long MirroringCommission
        {
            get => __pbn__MirroringCommission ?? default;
            set => __pbn__MirroringCommission = value;
        }
        public bool ShouldSerializeMirroringCommission() => __pbn__MirroringCommission != null;
        public void ResetMirroringCommission() => __pbn__MirroringCommission = null;

        private long? __pbn__MinEquity;
        [ProtoMember(12, Name = @"minEquity")]
        public long MinEquity
        {
            // MinEquity and MaxEquity are independent optional fields; nothing here keeps
            // MinEquity at or below MaxEquity.
            get => __pbn__MinEquity ?? default;
            set => __pbn__MinEquity = value;
        }
        public bool ShouldSerializeMinEquity() => __pbn__MinEquity != null;
        public void ResetMinEquity() => __pbn__MinEquity = null;

        private long? __pbn__MaxEquity;
        [ProtoMember(13, Name = @"maxEquity")]
        public long MaxEquity
        {
            get => __pbn__MaxEquity ?? default;
            set => __pbn__MaxEquity = value;
        }
        public bool ShouldSerializeMaxEquity() => __pbn__MaxEquity != null;
        public void ResetMaxEquity() => __pbn__MaxEquity = null;

        private long? __pbn__OffsetDealTimestamp;
        [ProtoMember(14, Name = @"offsetDealTimestamp")]
        public long OffsetDealTimestamp
        {
            // A long like the other timestamps in these messages; unset reads 0.
            get => __pbn__OffsetDealTimestamp ?? default;
            set => __pbn__OffsetDealTimestamp = value;
        }
        public bool ShouldSerializeOffsetDealTimestamp() => __pbn__OffsetDealTimestamp != null;
        public void ResetOffsetDealTimestamp() => __pbn__OffsetDealTimestamp = null;

        private uint? __pbn__MoneyDigits;
        [ProtoMember(15, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            // Unsigned, so never negative; unset reads 0 digits, the same as an explicit 0.
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }
        /// <summary>
        /// Lets a reader tell a sent 0 from a missing digit count.
        /// </summary>
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;
    }
}
