/*
 * Describes a change to a position's stop loss and take profit: a required position id, then
 * optional prices, two stop loss flags, a stop loss trigger method and a channel. Optional members
 * sit in nullable backing fields, so protobuf-net writes only the ones that were assigned. While
 * unset, the getters return 0, false, the enum's zero value or an empty string.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Changes the stop loss and take profit of a position.
    /// </summary>
    [ProtoContract]
    public class ProtoAmendPositionStopLossTakeProfitReq : IExtensible, IHasPayloadType, IProtoAmendPositionRequest
    {
        /// <summary>
        /// Unknown fields from the wire are stored here and written back out when the message is
        /// serialized again.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_AMEND_POSITION_STOP_LOSS_TAKE_PROFIT_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to PROTO_AMEND_POSITION_STOP_LOSS_TAKE_PROFIT_REQ while unset, so the
            // instance identifies itself without sending field 1.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_AMEND_POSITION_STOP_LOSS_TAKE_PROFIT_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Always written because of IsRequired, even when it is 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"positionId")]
        public long PositionId { get; set; }

        private double? __pbn__StopLoss;
        [ProtoMember(3, Name = @"stopLoss")]
        public double StopLoss
        {
            // StopLoss reads 0.0 whether it is absent or set to 0.0; ShouldSerializeStopLoss tells
            // these apart. For example, StopLoss = 0 writes 0.0 as field 3.
            get => __pbn__StopLoss ?? default;
            set => __pbn__StopLoss = value;
        }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        public void ResetStopLoss() => __pbn__StopLoss = null;

        private double? __pbn__TakeProfit;
        [ProtoMember(4, Name = @"takeProfit")]
        public double TakeProfit
        {
            get => __pbn__TakeProfit ?? default;
            set => __pbn__TakeProfit = value;
        }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        /// <summary>
        /// Sets the backing field back to null, so field 4 is left out of the next serialization.
        /// </summary>
        public void ResetTakeProfit() => __pbn__TakeProfit = null;

        private bool? __pbn__GuaranteedStopLoss;
        [ProtoMember(5, Name = @"guaranteedStopLoss")]
        public bool GuaranteedStopLoss
        {
            get => __pbn__GuaranteedStopLoss ?? default;
            set => __pbn__GuaranteedStopLoss = value;
        }
        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;

        private bool? __pbn__TrailingStopLoss;
        [ProtoMember(6, Name = @"trailingStopLoss")]
        public bool TrailingStopLoss
        {
            get => __pbn__TrailingStopLoss ?? default;
            set => __pbn__TrailingStopLoss = value;
        }
        public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
        public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;

        private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;
        [ProtoMember(7, Name = @"stopLossTriggerMethod")]
        public ProtoOrderTriggerMethod StopLossTriggerMethod
        {
            // While unset, the getter returns the enum's zero value and field 7 is not written.
            get => __pbn__StopLossTriggerMethod ?? default;
            set => __pbn__StopLossTriggerMethod = value;
        }
        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;

        private string __pbn__Channel;
        [ProtoMember(8, Name = @"channel")]
        [DefaultValue("")]
        public string Channel
        {
            // An unset channel reads as ""; assigning "" still marks it as present.
            get => __pbn__Channel ?? "";
            set => __pbn__Channel = value;
        }
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;

        /// <summary>
        /// checked turns a negative enum value into an OverflowException instead of a wrapped uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
