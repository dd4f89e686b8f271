/*
 * Carries one order over the protobuf wire through protobuf-net. Required members are always
 * written. Every optional member has a nullable backing field, so "never set" stays distinct from
 * "set to zero". The getters hide that difference by returning the type's default. The paired
 * ShouldSerialize method, which protobuf-net calls before writing a member, reports whether the
 * backing field holds a value, and the Reset method clears it back to unset. Fields the contract
 * does not know are kept in the extension object, and Id exposes OrderId to code that works
 * through IId.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// An order with its trade data and state. Prices are plain, volumes in cents, money in units of 10^-MoneyDigits.
    /// </summary>
    [ProtoContract]
    public class ProtoOrder : IExtensible, IId, IProtoMoneyDigits
    {
        /// <summary>
        /// Holds unknown fields read from the wire. Extensible.GetExtensionObject creates it
        /// lazily, only when createIfMissing is true, so an order with no unknown fields keeps this
        /// null.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required members have no ShouldSerialize or Reset pair and are written every time, even
        /// when they hold 0. OrderId is also the value Id returns at the end of the class.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"orderId")]
        public long OrderId { get; set; }

        /// <summary>
        /// A required reference member: a new ProtoOrder leaves it null until a caller assigns it.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"tradeData")]
        public ProtoTradeData TradeData { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"orderType")]
        public ProtoOrderType OrderType { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"orderStatus")]
        public ProtoOrderStatus OrderStatus { get; set; }

        /// <summary>
        /// Null means the member was never set and is left off the wire. Any assigned value, 0
        /// included, makes it present and written.
        /// </summary>
        private long? __pbn__ExpirationTimestamp;
        [ProtoMember(5, Name = @"expirationTimestamp")]
        public long ExpirationTimestamp
        {
            // An unset timestamp reads as 0, so this getter alone cannot tell "absent" from an
            // explicit 0. ShouldSerializeExpirationTimestamp can.
            get => __pbn__ExpirationTimestamp ?? default;
            set => __pbn__ExpirationTimestamp = value;
        }
        /// <summary>
        /// protobuf-net looks up ShouldSerialize plus the property name by convention and skips tag
        /// 5 when this returns false.
        /// </summary>
        public bool ShouldSerializeExpirationTimestamp() => __pbn__ExpirationTimestamp != null;
        /// <summary>
        /// Returns the member to the unset state: the getter gives 0 again and tag 5 is no longer
        /// written.
        /// </summary>
        public void ResetExpirationTimestamp() => __pbn__ExpirationTimestamp = null;

        /// <summary>
        /// The same pattern for a double. Assigning 0.0 marks the price present, so 0.0 is sent.
        /// After ResetExecutionPrice, tag 6 is omitted altogether.
        /// </summary>
        private double? __pbn__ExecutionPrice;
        [ProtoMember(6, Name = @"executionPrice")]
        public double ExecutionPrice
        {
            get => __pbn__ExecutionPrice ?? default;
            set => __pbn__ExecutionPrice = value;
        }
        public bool ShouldSerializeExecutionPrice() => __pbn__ExecutionPrice != null;
        public void ResetExecutionPrice() => __pbn__ExecutionPrice = null;

        private long? __pbn__ExecutedVolume;
        [ProtoMember(7, Name = @"executedVolume")]
        public long ExecutedVolume
        {
            get => __pbn__ExecutedVolume ?? default;
            set => __pbn__ExecutedVolume = value;
        }
        public bool ShouldSerializeExecutedVolume() => __pbn__ExecutedVolume != null;
        public void ResetExecutedVolume() => __pbn__ExecutedVolume = null;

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
        /// For bools, unset reads as false, the same as an explicit false. Only
        /// ShouldSerializeClosingOrder shows whether false was actually assigned.
        /// </summary>
        private bool? __pbn__ClosingOrder;
        [ProtoMember(9, Name = @"closingOrder")]
        public bool ClosingOrder
        {
            get => __pbn__ClosingOrder ?? default;
            set => __pbn__ClosingOrder = value;
        }
        public bool ShouldSerializeClosingOrder() => __pbn__ClosingOrder != null;
        public void ResetClosingOrder() => __pbn__ClosingOrder = null;

        private bool? __pbn__IsStopOut;
        [ProtoMember(10, Name = @"isStopOut")]
        public bool IsStopOut
        {
            get => __pbn__IsStopOut ?? default;
            set => __pbn__IsStopOut = value;
        }
        public bool ShouldSerializeIsStopOut() => __pbn__IsStopOut != null;
        public void ResetIsStopOut() => __pbn__IsStopOut = null;

        /// <summary>
        /// When nothing was set, the getter gives default(ProtoTimeInForce), which is the enum
        /// value 0.
        /// </summary>
        private ProtoTimeInForce? __pbn__TimeInForce;
        [ProtoMember(11, Name = @"timeInForce")]
        public ProtoTimeInForce TimeInForce
        {
            get => __pbn__TimeInForce ?? default;
            set => __pbn__TimeInForce = value;
        }
        public bool ShouldSerializeTimeInForce() => __pbn__TimeInForce != null;
        public void ResetTimeInForce() => __pbn__TimeInForce = null;

        private long? __pbn__PositionId;
        [ProtoMember(12, Name = @"positionId")]
        public long PositionId
        {
            get => __pbn__PositionId ?? default;
            set => __pbn__PositionId = value;
        }
        public bool ShouldSerializePositionId() => __pbn__PositionId != null;
        public void ResetPositionId() => __pbn__PositionId = null;

        private double? __pbn__StopLoss;
        [ProtoMember(13, Name = @"stopLoss")]
        public double StopLoss
        {
            get => __pbn__StopLoss ?? default;
            set => __pbn__StopLoss = value;
        }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        public void ResetStopLoss() => __pbn__StopLoss = null;

        private double? __pbn__TakeProfit;
        [ProtoMember(14, Name = @"takeProfit")]
        public double TakeProfit
        {
            get => __pbn__TakeProfit ?? default;
            set => __pbn__TakeProfit = value;
        }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        public void ResetTakeProfit() => __pbn__TakeProfit = null;

        /// <summary>
        /// The relative protection values are longs with their own tags, 15 and 16, separate from
        /// the absolute double StopLoss and TakeProfit at tags 13 and 14. Each of the four has its
        /// own set or unset state.
        /// </summary>
        private long? __pbn__RelativeStopLoss;
        [ProtoMember(15, Name = @"relativeStopLoss")]
        public long RelativeStopLoss
        {
            get => __pbn__RelativeStopLoss ?? default;
            set => __pbn__RelativeStopLoss = value;
        }
        public bool ShouldSerializeRelativeStopLoss() => __pbn__RelativeStopLoss != null;
        public void ResetRelativeStopLoss() => __pbn__RelativeStopLoss = null;

        private long? __pbn__RelativeTakeProfit;
        [ProtoMember(16, Name = @"relativeTakeProfit")]
        public long RelativeTakeProfit
        {
            get => __pbn__RelativeTakeProfit ?? default;
            set => __pbn__RelativeTakeProfit = value;
        }
        public bool ShouldSerializeRelativeTakeProfit() => __pbn__RelativeTakeProfit != null;
        public void ResetRelativeTakeProfit() => __pbn__RelativeTakeProfit = null;

        private bool? __pbn__TrailingStopLoss;
        [ProtoMember(17, Name = @"trailingStopLoss")]
        public bool TrailingStopLoss
        {
            get => __pbn__TrailingStopLoss ?? default;
            set => __pbn__TrailingStopLoss = value;
        }
        public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
        public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;

        private int? __pbn__SlippageInPoints;
        [ProtoMember(18, Name = @"slippageInPoints")]
        public int SlippageInPoints
        {
            get => __pbn__SlippageInPoints ?? default;
            set => __pbn__SlippageInPoints = value;
        }
        public bool ShouldSerializeSlippageInPoints() => __pbn__SlippageInPoints != null;
        public void ResetSlippageInPoints() => __pbn__SlippageInPoints = null;

        /// <summary>
        /// StopTriggerMethod and StopLossTriggerMethod share a type but are separate members with
        /// tags 19 and 20. Resetting one leaves the other as it was.
        /// </summary>
        private ProtoOrderTriggerMethod? __pbn__StopTriggerMethod;
        [ProtoMember(19, Name = @"stopTriggerMethod")]
        public ProtoOrderTriggerMethod StopTriggerMethod
        {
            get => __pbn__StopTriggerMethod ?? default;
            set => __pbn__StopTriggerMethod = value;
        }
        public bool ShouldSerializeStopTriggerMethod() => __pbn__StopTriggerMethod != null;
        public void ResetStopTriggerMethod() => __pbn__StopTriggerMethod = null;

        private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;
        [ProtoMember(20, Name = @"stopLossTriggerMethod")]
        public ProtoOrderTriggerMethod StopLossTriggerMethod
        {
            get => __pbn__StopLossTriggerMethod ?? default;
            set => __pbn__StopLossTriggerMethod = value;
        }
        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;

        /// <summary>
        /// Strings use null as the unset marker. The getter turns null into an empty string,
        /// matching the DefaultValue attribute. Assigning null through the setter has the same
        /// effect as ResetClientOrderId. Assigning an empty string marks the member present, so it
        /// is written.
        /// </summary>
        private string __pbn__ClientOrderId;
        [ProtoMember(21, Name = @"clientOrderId")]
        [DefaultValue("")]
        public string ClientOrderId
        {
            get => __pbn__ClientOrderId ?? "";
            set => __pbn__ClientOrderId = value;
        }
        public bool ShouldSerializeClientOrderId() => __pbn__ClientOrderId != null;
        public void ResetClientOrderId() => __pbn__ClientOrderId = null;

        private string __pbn__ClientToken;
        [ProtoMember(22, Name = @"clientToken")]
        [DefaultValue("")]
        public string ClientToken
        {
            get => __pbn__ClientToken ?? "";
            set => __pbn__ClientToken = value;
        }
        public bool ShouldSerializeClientToken() => __pbn__ClientToken != null;
        public void ResetClientToken() => __pbn__ClientToken = null;

        /// <summary>
        /// Scale for money values on this order: with MoneyDigits 2, a stored 1234 stands for
        /// 12.34. When unset it reads 0, which scales by 10^0, so 1234 would stand for 1234.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(23, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        /// <summary>
        /// LimitPrice and StopPrice are independent optional doubles at tags 24 and 25, so an order
        /// can carry either, both or neither.
        /// </summary>
        private double? __pbn__LimitPrice;
        [ProtoMember(24, Name = @"limitPrice")]
        public double LimitPrice
        {
            get => __pbn__LimitPrice ?? default;
            set => __pbn__LimitPrice = value;
        }
        public bool ShouldSerializeLimitPrice() => __pbn__LimitPrice != null;
        public void ResetLimitPrice() => __pbn__LimitPrice = null;

        private double? __pbn__StopPrice;
        [ProtoMember(25, Name = @"stopPrice")]
        public double StopPrice
        {
            get => __pbn__StopPrice ?? default;
            set => __pbn__StopPrice = value;
        }
        public bool ShouldSerializeStopPrice() => __pbn__StopPrice != null;
        public void ResetStopPrice() => __pbn__StopPrice = null;

        /// <summary>
        /// Read-only alias used through IId. It has no setter and no ProtoMember attribute, so it
        /// never appears on the wire.
        /// </summary>
        public long Id => OrderId;
    }
}
