/*
 * Reports the money result of closing all or part of a position. Five required figures (entry
 * price, profit, swap, commission and balance) are always written. The optional figures each keep
 * a nullable backing field, so protobuf-net writes one only after it is assigned. Every optional
 * property reads as zero, or as the enum's zero member, when unset. Callers who must tell an
 * absent value from a real zero therefore ask ShouldSerializeX. Money figures are integers scaled
 * by MoneyDigits, which the class also offers through IProtoMoneyDigits.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// What closing (part of) a position gave: entry price, profit, swap, commission and the balance
    /// after it.
    /// </summary>
    [ProtoContract]
    public class ProtoClosePositionDetail : IExtensible, IProtoMoneyDigits
    {
        /// <summary>
        /// Holds wire fields this contract does not declare, so they survive a read-then-write
        /// round trip. Extensible.GetExtensionObject creates it lazily, only when asked with
        /// createIfMissing true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required members are plain auto-properties. IsRequired makes protobuf-net write them
        /// even at zero, so a fresh instance sends entry price 0 and balance 0 rather than omitting
        /// them.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"entryPrice")]
        public double EntryPrice { get; set; }

        /// <summary>
        /// Scaled by 10^-MoneyDigits. With MoneyDigits 2, a Profit of 1050 means 10.50 and -25
        /// means -0.25.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"profit")]
        public long Profit { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"swap")]
        public long Swap { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"commission")]
        public long Commission { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"balance")]
        public long Balance { get; set; }

        /// <summary>
        /// The backing field alone separates unset from zero. Assigning 0.0 makes
        /// ShouldSerializeQuoteToDepositConversionRate return true, so the zero is sent.
        /// ResetQuoteToDepositConversionRate puts null back, so the field is omitted. The getter
        /// returns 0 in both cases.
        /// </summary>
        private double? __pbn__QuoteToDepositConversionRate;
        [ProtoMember(6, Name = @"quoteToDepositConversionRate")]
        public double QuoteToDepositConversionRate
        {
            get => __pbn__QuoteToDepositConversionRate ?? default;
            set => __pbn__QuoteToDepositConversionRate = value;
        }
        /// <summary>
        /// protobuf-net finds ShouldSerializeX by naming convention and asks it before writing
        /// member X. Every optional member below follows the same pattern, with ResetX as its way
        /// back to absent.
        /// </summary>
        public bool ShouldSerializeQuoteToDepositConversionRate() => __pbn__QuoteToDepositConversionRate != null;
        public void ResetQuoteToDepositConversionRate() => __pbn__QuoteToDepositConversionRate = null;

        private long? __pbn__ClosedVolume;
        [ProtoMember(7, Name = @"closedVolume")]
        public long ClosedVolume
        {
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
            get => __pbn__ClosedStake ?? default;
            set => __pbn__ClosedStake = value;
        }
        public bool ShouldSerializeClosedStake() => __pbn__ClosedStake != null;
        public void ResetClosedStake() => __pbn__ClosedStake = null;

        private long? __pbn__IntroducingBrokerCommission;
        [ProtoMember(10, Name = @"introducingBrokerCommission")]
        public long IntroducingBrokerCommission
        {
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

        private long? __pbn__PocketMarkup;
        [ProtoMember(12, Name = @"pocketMarkup")]
        public long PocketMarkup
        {
            get => __pbn__PocketMarkup ?? default;
            set => __pbn__PocketMarkup = value;
        }
        public bool ShouldSerializePocketMarkup() => __pbn__PocketMarkup != null;
        public void ResetPocketMarkup() => __pbn__PocketMarkup = null;

        private long? __pbn__PocketCommission;
        [ProtoMember(13, Name = @"pocketCommission")]
        public long PocketCommission
        {
            get => __pbn__PocketCommission ?? default;
            set => __pbn__PocketCommission = value;
        }
        public bool ShouldSerializePocketCommission() => __pbn__PocketCommission != null;
        public void ResetPocketCommission() => __pbn__PocketCommission = null;

        private double? __pbn__DepositToIbDepositRate;
        [ProtoMember(14, Name = @"depositToIbDepositRate")]
        public double DepositToIbDepositRate
        {
            get => __pbn__DepositToIbDepositRate ?? default;
            set => __pbn__DepositToIbDepositRate = value;
        }
        public bool ShouldSerializeDepositToIbDepositRate() => __pbn__DepositToIbDepositRate != null;
        public void ResetDepositToIbDepositRate() => __pbn__DepositToIbDepositRate = null;

        /// <summary>
        /// Equity, MinEquity and MaxEquity are independent fields. Nothing here checks that
        /// MinEquity &lt;= Equity &lt;= MaxEquity; each holds only what was assigned.
        /// </summary>
        private long? __pbn__Equity;
        [ProtoMember(15, Name = @"equity")]
        public long Equity
        {
            get => __pbn__Equity ?? default;
            set => __pbn__Equity = value;
        }
        public bool ShouldSerializeEquity() => __pbn__Equity != null;
        public void ResetEquity() => __pbn__Equity = null;

        private long? __pbn__MinEquity;
        [ProtoMember(16, Name = @"minEquity")]
        public long MinEquity
        {
            get => __pbn__MinEquity ?? default;
            set => __pbn__MinEquity = value;
        }
        public bool ShouldSerializeMinEquity() => __pbn__MinEquity != null;
        public void ResetMinEquity() => __pbn__MinEquity = null;

        private long? __pbn__MaxEquity;
        [ProtoMember(17, Name = @"maxEquity")]
        public long MaxEquity
        {
            get => __pbn__MaxEquity ?? default;
            set => __pbn__MaxEquity = value;
        }
        public bool ShouldSerializeMaxEquity() => __pbn__MaxEquity != null;
        public void ResetMaxEquity() => __pbn__MaxEquity = null;

        private long? __pbn__OffsetDealTimestamp;
        [ProtoMember(18, Name = @"offsetDealTimestamp")]
        public long OffsetDealTimestamp
        {
            get => __pbn__OffsetDealTimestamp ?? default;
            set => __pbn__OffsetDealTimestamp = value;
        }
        public bool ShouldSerializeOffsetDealTimestamp() => __pbn__OffsetDealTimestamp != null;
        public void ResetOffsetDealTimestamp() => __pbn__OffsetDealTimestamp = null;

        /// <summary>
        /// When unset, this reads as the enum's zero-valued member. Only
        /// ShouldSerializeStopLossTriggerMethod can tell that apart from an explicit choice of that
        /// member.
        /// </summary>
        private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;
        [ProtoMember(19, Name = @"stopLossTriggerMethod")]
        public ProtoOrderTriggerMethod StopLossTriggerMethod
        {
            get => __pbn__StopLossTriggerMethod ?? default;
            set => __pbn__StopLossTriggerMethod = value;
        }
        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;

        /// <summary>
        /// An unset MoneyDigits reads as 0, so money fields then read as whole units. For example,
        /// a Commission of 150 means 150 with MoneyDigits unset, but 1.50 with MoneyDigits 2.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(20, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        // Fields 21 to 23 are chosen here (no number is given elsewhere): the protection the
        // position had when it closed, and the profit after swap and commission, in units of
        // 10^-MoneyDigits.
        private double? __pbn__StopLoss;
        /// <summary>
        /// A StopLoss of 0 is also what an absent value reads as. ShouldSerializeStopLoss, not the
        /// value itself, tells whether a protection level was sent; the same holds for TakeProfit.
        /// </summary>
        [ProtoMember(21, Name = @"stopLoss")]
        public double StopLoss
        {
            get => __pbn__StopLoss ?? default;
            set => __pbn__StopLoss = value;
        }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        public void ResetStopLoss() => __pbn__StopLoss = null;

        private double? __pbn__TakeProfit;
        [ProtoMember(22, Name = @"takeProfit")]
        public double TakeProfit
        {
            get => __pbn__TakeProfit ?? default;
            set => __pbn__TakeProfit = value;
        }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        public void ResetTakeProfit() => __pbn__TakeProfit = null;

        private long? __pbn__NetProfit;
        /// <summary>
        /// Nothing in this class derives NetProfit from Profit, Swap and Commission. It holds only
        /// what the sender assigned, so the figures agree only if the sender keeps them consistent.
        /// </summary>
        [ProtoMember(23, Name = @"netProfit")]
        public long NetProfit
        {
            get => __pbn__NetProfit ?? default;
            set => __pbn__NetProfit = value;
        }
        public bool ShouldSerializeNetProfit() => __pbn__NetProfit != null;
        public void ResetNetProfit() => __pbn__NetProfit = null;
    }
}
