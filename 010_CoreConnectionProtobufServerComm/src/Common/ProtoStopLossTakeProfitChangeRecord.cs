/*
 * Records one change to a position's protective levels. It holds a required creation timestamp
 * plus an optional new stop loss, new take profit and order id. Each optional field has a nullable
 * backing field, so each can be present or absent on its own.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// One change of a position's stop loss or take profit.
    /// </summary>
    [ProtoContract]
    public class ProtoStopLossTakeProfitChangeRecord : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"createTimestamp")]
        public long CreateTimestamp { get; set; }

        /// <summary>
        /// NewStopLoss reads 0.0 when unset. The double alone cannot show the difference between no
        /// value and a level of 0.0, so use ShouldSerializeNewStopLoss to tell them apart.
        /// </summary>
        private double? __pbn__NewStopLoss;
        [ProtoMember(2, Name = @"newStopLoss")]
        public double NewStopLoss
        {
            get => __pbn__NewStopLoss ?? default;
            set => __pbn__NewStopLoss = value;
        }
        public bool ShouldSerializeNewStopLoss() => __pbn__NewStopLoss != null;
        public void ResetNewStopLoss() => __pbn__NewStopLoss = null;

        private double? __pbn__NewTakeProfit;
        [ProtoMember(3, Name = @"newTakeProfit")]
        public double NewTakeProfit
        {
            get => __pbn__NewTakeProfit ?? default;
            set => __pbn__NewTakeProfit = value;
        }
        public bool ShouldSerializeNewTakeProfit() => __pbn__NewTakeProfit != null;
        public void ResetNewTakeProfit() => __pbn__NewTakeProfit = null;

        /// <summary>
        /// This is an optional link to an order. Unset reads 0, so ShouldSerializeOrderId decides
        /// whether the record names an order.
        /// </summary>
        private long? __pbn__OrderId;
        [ProtoMember(4, Name = @"orderId")]
        public long OrderId
        {
            get => __pbn__OrderId ?? default;
            set => __pbn__OrderId = value;
        }
        public bool ShouldSerializeOrderId() => __pbn__OrderId != null;
        public void ResetOrderId() => __pbn__OrderId = null;
    }
}
