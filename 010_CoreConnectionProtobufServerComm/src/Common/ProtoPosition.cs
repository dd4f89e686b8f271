/*
 * Carries one position over the protobuf wire in the same shape as ProtoOrder. PositionId,
 * TradeData, PositionStatus and Swap are required and always written. The price, protection,
 * commission and margin members are optional, each with a nullable backing field and paired
 * ShouldSerialize and Reset methods. Whole-number money values are scaled by MoneyDigits: with
 * MoneyDigits 2, a stored -150 stands for -1.50. Id exposes PositionId through IId.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using Core.Framework.Extension.Connection;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// An open position with its trade data and protection. Money in units of 10^-MoneyDigits.
    /// </summary>
    [ProtoContract]
    public class ProtoPosition : IExtensible, IId, IProtoMoneyDigits
    {
        /// <summary>
        /// Keeps unknown wire fields so they are written back when the position is serialized
        /// again.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"positionId")]
        public long PositionId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"tradeData")]
        public ProtoTradeData TradeData { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"positionStatus")]
        public ProtoPositionStatus PositionStatus { get; set; }

        /// <summary>
        /// Swap is required, so it is written even when it is 0. The optional long members below
        /// are left off until assigned.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"swap")]
        public long Swap { get; set; }

        /// <summary>
        /// An unset price reads as 0.0, the same as an explicit 0.0. Only ShouldSerializePrice
        /// shows whether one was assigned.
        /// </summary>
        private double? __pbn__Price;
        [ProtoMember(5, Name = @"price")]
        public double Price
        {
            get => __pbn__Price ?? default;
            set => __pbn__Price = value;
        }
        public bool ShouldSerializePrice() => __pbn__Price != null;
        public void ResetPrice() => __pbn__Price = null;

        /// <summary>
        /// StopLoss and TakeProfit each keep their own set or unset state. Resetting one removes it
        /// from the next serialized message without touching the other.
        /// </summary>
        private double? __pbn__StopLoss;
        [ProtoMember(6, Name = @"stopLoss")]
        public double StopLoss
        {
            get => __pbn__StopLoss ?? default;
            set => __pbn__StopLoss = value;
        }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        public void ResetStopLoss() => __pbn__StopLoss = null;

        private double? __pbn__TakeProfit;
        [ProtoMember(7, Name = @"takeProfit")]
        public double TakeProfit
        {
            get => __pbn__TakeProfit ?? default;
            set => __pbn__TakeProfit = value;
        }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        public void ResetTakeProfit() => __pbn__TakeProfit = null;

        private long? __pbn__UtcLastUpdateTimestamp;
        [ProtoMember(8, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp
        {
            get => __pbn__UtcLastUpdateTimestamp ?? default;
            set => __pbn__UtcLastUpdateTimestamp = value;
        }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;

        /// <summary>
        /// Commission, MirroringCommission and IntroducingBrokerCommission are separate optional
        /// longs, each read against MoneyDigits. For example, with MoneyDigits 2, a Commission of
        /// 250 stands for 2.50.
        /// </summary>
        private long? __pbn__Commission;
        [ProtoMember(9, Name = @"commission")]
        public long Commission
        {
            get => __pbn__Commission ?? default;
            set => __pbn__Commission = value;
        }
        public bool ShouldSerializeCommission() => __pbn__Commission != null;
        public void ResetCommission() => __pbn__Commission = null;

        private double? __pbn__MarginRate;
        [ProtoMember(10, Name = @"marginRate")]
        public double MarginRate
        {
            get => __pbn__MarginRate ?? default;
            set => __pbn__MarginRate = value;
        }
        public bool ShouldSerializeMarginRate() => __pbn__MarginRate != null;
        public void ResetMarginRate() => __pbn__MarginRate = null;

        private long? __pbn__MirroringCommission;
        [ProtoMember(11, Name = @"mirroringCommission")]
        public long MirroringCommission
        {
            get => __pbn__MirroringCommission ?? default;
            set => __pbn__MirroringCommission = value;
        }
        public bool ShouldSerializeMirroringCommission() => __pbn__MirroringCommission != null;
        public void ResetMirroringCommission() => __pbn__MirroringCommission = null;

        /// <summary>
        /// For GuaranteedStopLoss and the other bools, unset and false both read as false. The
        /// matching ShouldSerialize method tells them apart.
        /// </summary>
        private bool? __pbn__GuaranteedStopLoss;
        [ProtoMember(12, Name = @"guaranteedStopLoss")]
        public bool GuaranteedStopLoss
        {
            get => __pbn__GuaranteedStopLoss ?? default;
            set => __pbn__GuaranteedStopLoss = value;
        }
        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;

        /// <summary>
        /// UsedMargin reads 0 when never set. A reader that needs to know whether a value was
        /// supplied must call ShouldSerializeUsedMargin.
        /// </summary>
        private long? __pbn__UsedMargin;
        [ProtoMember(13, Name = @"usedMargin")]
        public long UsedMargin
        {
            get => __pbn__UsedMargin ?? default;
            set => __pbn__UsedMargin = value;
        }
        public bool ShouldSerializeUsedMargin() => __pbn__UsedMargin != null;
        public void ResetUsedMargin() => __pbn__UsedMargin = null;

        private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;
        [ProtoMember(14, Name = @"stopLossTriggerMethod")]
        public ProtoOrderTriggerMethod StopLossTriggerMethod
        {
            get => __pbn__StopLossTriggerMethod ?? default;
            set => __pbn__StopLossTriggerMethod = value;
        }
        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;

        private bool? __pbn__TrailingStopLoss;
        [ProtoMember(15, Name = @"trailingStopLoss")]
        public bool TrailingStopLoss
        {
            get => __pbn__TrailingStopLoss ?? default;
            set => __pbn__TrailingStopLoss = value;
        }
        public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
        public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;

        private long? __pbn__IntroducingBrokerCommission;
        [ProtoMember(16, Name = @"introducingBrokerCommission")]
        public long IntroducingBrokerCommission
        {
            get => __pbn__IntroducingBrokerCommission ?? default;
            set => __pbn__IntroducingBrokerCommission = value;
        }
        public bool ShouldSerializeIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission != null;
        public void ResetIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission = null;

        /// <summary>
        /// If MoneyDigits is unset it reads 0. Scaled values then count as whole units, so 150
        /// means 150, not 1.50.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(17, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        /// <summary>
        /// Read-only alias of PositionId for IId users. It has no ProtoMember attribute, so it is
        /// never written to the wire.
        /// </summary>
        public long Id => PositionId;
    }
}
