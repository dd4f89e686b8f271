/*
 * Describes an amendment to a pending order. Only the order id is required; every other member is
 * optional. Each optional member keeps a nullable backing field, so protobuf-net writes only the
 * members that were assigned. While a member is unset its getter returns zero, false, the enum's
 * zero value or an empty string, so callers must check the matching ShouldSerialize method to know
 * whether it is present. The Reset methods make a member absent again.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Changes a pending order.
    /// </summary>
    [ProtoContract]
    public class ProtoAmendOrderReq : IExtensible, IHasPayloadType, IProtoAmendOrderRequest
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Fields read from the wire that this class has no member for go into this store, so they
        /// survive a read followed by a rewrite.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null means the payload type was never set; the getter then reports
        /// PROTO_AMEND_ORDER_REQ, so the message identifies itself without writing the field.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_AMEND_ORDER_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_AMEND_ORDER_REQ;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// Assigning PayloadType, even its default value, makes this true and puts field 1 on the
        /// wire; ResetPayloadType leaves it out again.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// IsRequired makes protobuf-net write the order id on every serialization, 0 included,
        /// unlike the optional members below.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"orderId")]
        public long OrderId { get; set; }

        /// <summary>
        /// Null marks the volume as absent; every optional member in this class follows the same
        /// pattern.
        /// </summary>
        private long? __pbn__Volume;
        [ProtoMember(3, Name = @"volume")]
        public long Volume
        {
            // Returns 0 both when no volume was given and when 0 was set, so callers that must
            // tell these apart check ShouldSerializeVolume.
            get => __pbn__Volume ?? default;
            set => __pbn__Volume = value;
        }
        /// <summary>
        /// For example, Volume = 0 makes this true and writes 0 as field 3; ResetVolume makes it
        /// false and field 3 is left out.
        /// </summary>
        public bool ShouldSerializeVolume() => __pbn__Volume != null;
        public void ResetVolume() => __pbn__Volume = null;

        private long? __pbn__Stake;
        [ProtoMember(4, Name = @"stake")]
        public long Stake
        {
            get => __pbn__Stake ?? default;
            set => __pbn__Stake = value;
        }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;

        /// <summary>
        /// This class does not round prices. A price set to 0.0 is written and reads back as
        /// present, while an unset price also reads as 0.0.
        /// </summary>
        private double? __pbn__LimitPrice;
        [ProtoMember(5, Name = @"limitPrice")]
        public double LimitPrice
        {
            get => __pbn__LimitPrice ?? default;
            set => __pbn__LimitPrice = value;
        }
        public bool ShouldSerializeLimitPrice() => __pbn__LimitPrice != null;
        public void ResetLimitPrice() => __pbn__LimitPrice = null;

        private double? __pbn__StopPrice;
        [ProtoMember(6, Name = @"stopPrice")]
        public double StopPrice
        {
            get => __pbn__StopPrice ?? default;
            set => __pbn__StopPrice = value;
        }
        public bool ShouldSerializeStopPrice() => __pbn__StopPrice != null;
        public void ResetStopPrice() => __pbn__StopPrice = null;

        /// <summary>
        /// Kept as a raw long; nothing in this class converts it or checks it as a time.
        /// </summary>
        private long? __pbn__ExpirationTimestamp;
        [ProtoMember(7, Name = @"expirationTimestamp")]
        public long ExpirationTimestamp
        {
            get => __pbn__ExpirationTimestamp ?? default;
            set => __pbn__ExpirationTimestamp = value;
        }
        public bool ShouldSerializeExpirationTimestamp() => __pbn__ExpirationTimestamp != null;
        public void ResetExpirationTimestamp() => __pbn__ExpirationTimestamp = null;

        /// <summary>
        /// Absolute stop loss and take profit are fields 8 and 9; their relative forms are longs in
        /// fields 11 and 12. This class lets both forms be set at the same time.
        /// </summary>
        private double? __pbn__StopLoss;
        [ProtoMember(8, Name = @"stopLoss")]
        public double StopLoss
        {
            get => __pbn__StopLoss ?? default;
            set => __pbn__StopLoss = value;
        }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        public void ResetStopLoss() => __pbn__StopLoss = null;

        private double? __pbn__TakeProfit;
        [ProtoMember(9, Name = @"takeProfit")]
        public double TakeProfit
        {
            get => __pbn__TakeProfit ?? default;
            set => __pbn__TakeProfit = value;
        }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        public void ResetTakeProfit() => __pbn__TakeProfit = null;

        /// <summary>
        /// This is an int, unlike the long volumes, so it cannot hold values beyond Int32 range.
        /// </summary>
        private int? __pbn__SlippageInPoints;
        [ProtoMember(10, Name = @"slippageInPoints")]
        public int SlippageInPoints
        {
            get => __pbn__SlippageInPoints ?? default;
            set => __pbn__SlippageInPoints = value;
        }
        public bool ShouldSerializeSlippageInPoints() => __pbn__SlippageInPoints != null;
        public void ResetSlippageInPoints() => __pbn__SlippageInPoints = null;

        private long? __pbn__RelativeStopLoss;
        [ProtoMember(11, Name = @"relativeStopLoss")]
        public long RelativeStopLoss
        {
            get => __pbn__RelativeStopLoss ?? default;
            set => __pbn__RelativeStopLoss = value;
        }
        public bool ShouldSerializeRelativeStopLoss() => __pbn__RelativeStopLoss != null;
        public void ResetRelativeStopLoss() => __pbn__RelativeStopLoss = null;

        private long? __pbn__RelativeTakeProfit;
        [ProtoMember(12, Name = @"relativeTakeProfit")]
        public long RelativeTakeProfit
        {
            get => __pbn__RelativeTakeProfit ?? default;
            set => __pbn__RelativeTakeProfit = value;
        }
        public bool ShouldSerializeRelativeTakeProfit() => __pbn__RelativeTakeProfit != null;
        public void ResetRelativeTakeProfit() => __pbn__RelativeTakeProfit = null;

        /// <summary>
        /// Both stop loss flags read false while unset, and setting either one to false still puts
        /// it on the wire.
        /// </summary>
        private bool? __pbn__GuaranteedStopLoss;
        [ProtoMember(13, Name = @"guaranteedStopLoss")]
        public bool GuaranteedStopLoss
        {
            get => __pbn__GuaranteedStopLoss ?? default;
            set => __pbn__GuaranteedStopLoss = value;
        }
        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;

        private bool? __pbn__TrailingStopLoss;
        [ProtoMember(14, Name = @"trailingStopLoss")]
        public bool TrailingStopLoss
        {
            get => __pbn__TrailingStopLoss ?? default;
            set => __pbn__TrailingStopLoss = value;
        }
        public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
        public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;

        /// <summary>
        /// While unset, the getter yields the enum's zero value, whatever member that is, and
        /// nothing is written.
        /// </summary>
        private ProtoOrderTriggerMethod? __pbn__StopTriggerMethod;
        [ProtoMember(15, Name = @"stopTriggerMethod")]
        public ProtoOrderTriggerMethod StopTriggerMethod
        {
            get => __pbn__StopTriggerMethod ?? default;
            set => __pbn__StopTriggerMethod = value;
        }
        public bool ShouldSerializeStopTriggerMethod() => __pbn__StopTriggerMethod != null;
        public void ResetStopTriggerMethod() => __pbn__StopTriggerMethod = null;

        /// <summary>
        /// Follows the same rule: ProtoTimeInForce's zero value is returned while unset.
        /// </summary>
        private ProtoTimeInForce? __pbn__TimeInForce;
        [ProtoMember(16, Name = @"timeInForce")]
        public ProtoTimeInForce TimeInForce
        {
            get => __pbn__TimeInForce ?? default;
            set => __pbn__TimeInForce = value;
        }
        public bool ShouldSerializeTimeInForce() => __pbn__TimeInForce != null;
        public void ResetTimeInForce() => __pbn__TimeInForce = null;

        private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;
        [ProtoMember(17, Name = @"stopLossTriggerMethod")]
        public ProtoOrderTriggerMethod StopLossTriggerMethod
        {
            get => __pbn__StopLossTriggerMethod ?? default;
            set => __pbn__StopLossTriggerMethod = value;
        }
        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;

        /// <summary>
        /// A null backing string means the channel is absent; DefaultValue("") records the empty
        /// string as its default for protobuf-net.
        /// </summary>
        private string __pbn__Channel;
        [ProtoMember(18, Name = @"channel")]
        [DefaultValue("")]
        public string Channel
        {
            // Never returns null: an unset channel reads as an empty string.
            get => __pbn__Channel ?? "";
            set => __pbn__Channel = value;
        }
        /// <summary>
        /// Assigning "" makes this true, so an explicit empty channel is still written; assigning
        /// null makes it absent again.
        /// </summary>
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;

        private long? __pbn__MinVolume;
        [ProtoMember(19, Name = @"minVolume")]
        public long MinVolume
        {
            get => __pbn__MinVolume ?? default;
            set => __pbn__MinVolume = value;
        }
        public bool ShouldSerializeMinVolume() => __pbn__MinVolume != null;
        public void ResetMinVolume() => __pbn__MinVolume = null;

        /// <summary>
        /// Gives IHasPayloadType the payload type as a uint; checked throws OverflowException for a
        /// negative enum value instead of wrapping it.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
