/*
 * Carries a request to place an order. Only SymbolId, OrderType and TradeSide are required. Every
 * other field is optional, stored in a nullable backing field with ShouldSerialize and Reset
 * methods, so the receiver can tell an unset field from one set to zero, false or "". The message
 * itself does not check which combinations of fields go together; any mix can be set and sent.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Places an order: a market order, a market range order or a pending order.
    /// </summary>
    [ProtoContract]
    public class ProtoNewOrderReq : IExtensible, IHasPayloadType, IProtoNewOrderRequest
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// When unset, this reads as this request's own payload constant and is not written.
        /// ResetPayloadType returns it to that state.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_NEW_ORDER_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_NEW_ORDER_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// These three fields are always written. An unset SymbolId goes out as 0, and the enums go
        /// out as their default values.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"orderType")]
        public ProtoOrderType OrderType { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"tradeSide")]
        public ProtoTradeSide TradeSide { get; set; }

        /// <summary>
        /// Volume and Stake are independent optional fields. Both, one, or neither can be set, and
        /// nothing in this class enforces a choice. Each reads 0 when absent.
        /// </summary>
        private long? __pbn__Volume;
        [ProtoMember(5, Name = @"volume")]
        public long Volume
        {
            get => __pbn__Volume ?? default;
            set => __pbn__Volume = value;
        }
        public bool ShouldSerializeVolume() => __pbn__Volume != null;
        public void ResetVolume() => __pbn__Volume = null;

        private long? __pbn__Stake;
        [ProtoMember(6, Name = @"stake")]
        public long Stake
        {
            get => __pbn__Stake ?? default;
            set => __pbn__Stake = value;
        }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;

        /// <summary>
        /// Both prices read 0.0 when absent. Use ShouldSerializeLimitPrice and
        /// ShouldSerializeStopPrice to tell an absent price from a real zero.
        /// </summary>
        private double? __pbn__LimitPrice;
        [ProtoMember(7, Name = @"limitPrice")]
        public double LimitPrice
        {
            get => __pbn__LimitPrice ?? default;
            set => __pbn__LimitPrice = value;
        }
        public bool ShouldSerializeLimitPrice() => __pbn__LimitPrice != null;
        public void ResetLimitPrice() => __pbn__LimitPrice = null;

        private double? __pbn__StopPrice;
        [ProtoMember(8, Name = @"stopPrice")]
        public double StopPrice
        {
            get => __pbn__StopPrice ?? default;
            set => __pbn__StopPrice = value;
        }
        public bool ShouldSerializeStopPrice() => __pbn__StopPrice != null;
        public void ResetStopPrice() => __pbn__StopPrice = null;

        /// <summary>
        /// When absent this reads the enum's default value, which is also what an explicit default
        /// assignment gives. ShouldSerializeTimeInForce tells the two apart.
        /// </summary>
        private ProtoTimeInForce? __pbn__TimeInForce;
        [ProtoMember(9, Name = @"timeInForce")]
        public ProtoTimeInForce TimeInForce
        {
            get => __pbn__TimeInForce ?? default;
            set => __pbn__TimeInForce = value;
        }
        public bool ShouldSerializeTimeInForce() => __pbn__TimeInForce != null;
        public void ResetTimeInForce() => __pbn__TimeInForce = null;

        /// <summary>
        /// Reads 0 when absent. This is a raw long, and unlike ProtoLightDealListReq this class
        /// offers no DateTime view of it.
        /// </summary>
        private long? __pbn__ExpirationTimestamp;
        [ProtoMember(10, Name = @"expirationTimestamp")]
        public long ExpirationTimestamp
        {
            get => __pbn__ExpirationTimestamp ?? default;
            set => __pbn__ExpirationTimestamp = value;
        }
        public bool ShouldSerializeExpirationTimestamp() => __pbn__ExpirationTimestamp != null;
        public void ResetExpirationTimestamp() => __pbn__ExpirationTimestamp = null;

        /// <summary>
        /// StopLoss and TakeProfit are doubles. RelativeStopLoss and RelativeTakeProfit below are
        /// separate long fields, and both kinds can be set at once on the same request.
        /// </summary>
        private double? __pbn__StopLoss;
        [ProtoMember(11, Name = @"stopLoss")]
        public double StopLoss
        {
            get => __pbn__StopLoss ?? default;
            set => __pbn__StopLoss = value;
        }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        public void ResetStopLoss() => __pbn__StopLoss = null;

        private double? __pbn__TakeProfit;
        [ProtoMember(12, Name = @"takeProfit")]
        public double TakeProfit
        {
            get => __pbn__TakeProfit ?? default;
            set => __pbn__TakeProfit = value;
        }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        public void ResetTakeProfit() => __pbn__TakeProfit = null;

        /// <summary>
        /// Reads as "" when absent. Assigning null makes the field absent again, while "" counts as
        /// set. Label, ClientOrderId, Channel, Method and ClientToken below behave the same way.
        /// </summary>
        private string __pbn__Comment;
        [ProtoMember(13, Name = @"comment")]
        [DefaultValue("")]
        public string Comment
        {
            get => __pbn__Comment ?? "";
            set => __pbn__Comment = value;
        }
        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;

        /// <summary>
        /// BaseSlippagePrice is a double and SlippageInPoints is an int. They are separate optional
        /// fields and each reads 0 when absent.
        /// </summary>
        private double? __pbn__BaseSlippagePrice;
        [ProtoMember(14, Name = @"baseSlippagePrice")]
        public double BaseSlippagePrice
        {
            get => __pbn__BaseSlippagePrice ?? default;
            set => __pbn__BaseSlippagePrice = value;
        }
        public bool ShouldSerializeBaseSlippagePrice() => __pbn__BaseSlippagePrice != null;
        public void ResetBaseSlippagePrice() => __pbn__BaseSlippagePrice = null;

        private int? __pbn__SlippageInPoints;
        [ProtoMember(15, Name = @"slippageInPoints")]
        public int SlippageInPoints
        {
            get => __pbn__SlippageInPoints ?? default;
            set => __pbn__SlippageInPoints = value;
        }
        public bool ShouldSerializeSlippageInPoints() => __pbn__SlippageInPoints != null;
        public void ResetSlippageInPoints() => __pbn__SlippageInPoints = null;

        private string __pbn__Label;
        [ProtoMember(16, Name = @"label")]
        [DefaultValue("")]
        public string Label
        {
            get => __pbn__Label ?? "";
            set => __pbn__Label = value;
        }
        public bool ShouldSerializeLabel() => __pbn__Label != null;
        public void ResetLabel() => __pbn__Label = null;

        /// <summary>
        /// Optional. When absent it reads 0, which cannot be told apart from an explicit 0 without
        /// ShouldSerializePositionId.
        /// </summary>
        private long? __pbn__PositionId;
        [ProtoMember(17, Name = @"positionId")]
        public long PositionId
        {
            get => __pbn__PositionId ?? default;
            set => __pbn__PositionId = value;
        }
        public bool ShouldSerializePositionId() => __pbn__PositionId != null;
        public void ResetPositionId() => __pbn__PositionId = null;

        private string __pbn__ClientOrderId;
        [ProtoMember(18, Name = @"clientOrderId")]
        [DefaultValue("")]
        public string ClientOrderId
        {
            get => __pbn__ClientOrderId ?? "";
            set => __pbn__ClientOrderId = value;
        }
        public bool ShouldSerializeClientOrderId() => __pbn__ClientOrderId != null;
        public void ResetClientOrderId() => __pbn__ClientOrderId = null;

        /// <summary>
        /// Stored as long, unlike the double StopLoss. Reads 0 when absent.
        /// </summary>
        private long? __pbn__RelativeStopLoss;
        [ProtoMember(19, Name = @"relativeStopLoss")]
        public long RelativeStopLoss
        {
            get => __pbn__RelativeStopLoss ?? default;
            set => __pbn__RelativeStopLoss = value;
        }
        public bool ShouldSerializeRelativeStopLoss() => __pbn__RelativeStopLoss != null;
        public void ResetRelativeStopLoss() => __pbn__RelativeStopLoss = null;

        private long? __pbn__RelativeTakeProfit;
        [ProtoMember(20, Name = @"relativeTakeProfit")]
        public long RelativeTakeProfit
        {
            get => __pbn__RelativeTakeProfit ?? default;
            set => __pbn__RelativeTakeProfit = value;
        }
        public bool ShouldSerializeRelativeTakeProfit() => __pbn__RelativeTakeProfit != null;
        public void ResetRelativeTakeProfit() => __pbn__RelativeTakeProfit = null;

        /// <summary>
        /// GuaranteedStopLoss and TrailingStopLoss read false when absent, the same as an explicit
        /// false. Only their ShouldSerialize methods show whether a value was sent.
        /// </summary>
        private bool? __pbn__GuaranteedStopLoss;
        [ProtoMember(21, Name = @"guaranteedStopLoss")]
        public bool GuaranteedStopLoss
        {
            get => __pbn__GuaranteedStopLoss ?? default;
            set => __pbn__GuaranteedStopLoss = value;
        }
        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;

        private bool? __pbn__TrailingStopLoss;
        [ProtoMember(22, Name = @"trailingStopLoss")]
        public bool TrailingStopLoss
        {
            get => __pbn__TrailingStopLoss ?? default;
            set => __pbn__TrailingStopLoss = value;
        }
        public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
        public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;

        /// <summary>
        /// There are two independent trigger-method fields, and each reads as the enum's default
        /// value when absent.
        /// </summary>
        private ProtoOrderTriggerMethod? __pbn__StopTriggerMethod;
        [ProtoMember(23, Name = @"stopTriggerMethod")]
        public ProtoOrderTriggerMethod StopTriggerMethod
        {
            get => __pbn__StopTriggerMethod ?? default;
            set => __pbn__StopTriggerMethod = value;
        }
        public bool ShouldSerializeStopTriggerMethod() => __pbn__StopTriggerMethod != null;
        public void ResetStopTriggerMethod() => __pbn__StopTriggerMethod = null;

        private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;
        [ProtoMember(24, Name = @"stopLossTriggerMethod")]
        public ProtoOrderTriggerMethod StopLossTriggerMethod
        {
            get => __pbn__StopLossTriggerMethod ?? default;
            set => __pbn__StopLossTriggerMethod = value;
        }
        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;

        private string __pbn__Channel;
        [ProtoMember(25, Name = @"channel")]
        [DefaultValue("")]
        public string Channel
        {
            get => __pbn__Channel ?? "";
            set => __pbn__Channel = value;
        }
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;

        private string __pbn__Method;
        [ProtoMember(26, Name = @"method")]
        [DefaultValue("")]
        public string Method
        {
            get => __pbn__Method ?? "";
            set => __pbn__Method = value;
        }
        public bool ShouldSerializeMethod() => __pbn__Method != null;
        public void ResetMethod() => __pbn__Method = null;

        /// <summary>
        /// Reads 0.0 when absent. ShouldSerializeDesiredVWAP tells an absent value from a zero.
        /// </summary>
        private double? __pbn__DesiredVWAP;
        [ProtoMember(27, Name = @"desiredVWAP")]
        public double DesiredVWAP
        {
            get => __pbn__DesiredVWAP ?? default;
            set => __pbn__DesiredVWAP = value;
        }
        public bool ShouldSerializeDesiredVWAP() => __pbn__DesiredVWAP != null;
        public void ResetDesiredVWAP() => __pbn__DesiredVWAP = null;

        /// <summary>
        /// CheckTolerance and IgnoreValidation read false when absent. Setting either one to false
        /// still writes it, because the backing field becomes non-null.
        /// </summary>
        private bool? __pbn__CheckTolerance;
        [ProtoMember(28, Name = @"checkTolerance")]
        public bool CheckTolerance
        {
            get => __pbn__CheckTolerance ?? default;
            set => __pbn__CheckTolerance = value;
        }
        public bool ShouldSerializeCheckTolerance() => __pbn__CheckTolerance != null;
        public void ResetCheckTolerance() => __pbn__CheckTolerance = null;

        private bool? __pbn__IgnoreValidation;
        [ProtoMember(29, Name = @"ignoreValidation")]
        public bool IgnoreValidation
        {
            get => __pbn__IgnoreValidation ?? default;
            set => __pbn__IgnoreValidation = value;
        }
        public bool ShouldSerializeIgnoreValidation() => __pbn__IgnoreValidation != null;
        public void ResetIgnoreValidation() => __pbn__IgnoreValidation = null;

        /// <summary>
        /// Reads 0 when absent, the same as an explicit 0.
        /// </summary>
        private long? __pbn__MinVolume;
        [ProtoMember(30, Name = @"minVolume")]
        public long MinVolume
        {
            get => __pbn__MinVolume ?? default;
            set => __pbn__MinVolume = value;
        }
        public bool ShouldSerializeMinVolume() => __pbn__MinVolume != null;
        public void ResetMinVolume() => __pbn__MinVolume = null;

        private string __pbn__ClientToken;
        [ProtoMember(31, Name = @"clientToken")]
        [DefaultValue("")]
        public string ClientToken
        {
            get => __pbn__ClientToken ?? "";
            set => __pbn__ClientToken = value;
        }
        public bool ShouldSerializeClientToken() => __pbn__ClientToken != null;
        public void ResetClientToken() => __pbn__ClientToken = null;

        /// <summary>
        /// The checked cast throws OverflowException for a negative enum value instead of wrapping
        /// it to a large uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
