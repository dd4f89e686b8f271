/*
 * Declares every settable field of a new order request, from symbol, order type, side and volume
 * through prices, time in force, protection, labels, client identifiers and flags. It also
 * declares one ShouldSerialize method for each optional property, so callers can learn which
 * fields will be written. SymbolId, OrderType, TradeSide, Volume, SlippageInPoints,
 * IgnoreValidation, TrailingStopLoss and both trigger methods have no such check here.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    public interface IProtoNewOrderRequest
    {
        long SymbolId { get; set; }
        ProtoOrderType OrderType { get; set; }
        ProtoTradeSide TradeSide { get; set; }
        long Volume { get; set; }
        double LimitPrice { get; set; }
        double StopPrice { get; set; }
        ProtoTimeInForce TimeInForce { get; set; }
        long ExpirationTimestamp { get; set; }
        long MinVolume { get; set; }
        double StopLoss { get; set; }
        double TakeProfit { get; set; }
        string Comment { get; set; }
        string Method { get; set; }
        double BaseSlippagePrice { get; set; }
        int SlippageInPoints { get; set; }
        string Label { get; set; }
        string Channel { get; set; }
        long PositionId { get; set; }
        string ClientOrderId { get; set; }
        string ClientToken { get; set; }
        long RelativeStopLoss { get; set; }
        long RelativeTakeProfit { get; set; }
        long Stake { get; set; }
        double DesiredVWAP { get; set; }
        bool GuaranteedStopLoss { get; set; }
        bool CheckTolerance { get; set; }
        bool IgnoreValidation { get; set; }
        bool TrailingStopLoss { get; set; }
        /// <summary>
        /// The stop price and the stop loss each have their own trigger method field, and neither
        /// has a presence check.
        /// </summary>
        ProtoOrderTriggerMethod StopTriggerMethod { get; set; }
        ProtoOrderTriggerMethod StopLossTriggerMethod { get; set; }

        /// <summary>
        /// There are twenty-one presence checks, one for each optional property. A caller copying a
        /// request should test each one before reading its value, so that fields left unset stay
        /// unset in the copy.
        /// </summary>
        bool ShouldSerializeLimitPrice();
        bool ShouldSerializeStopPrice();
        bool ShouldSerializeTimeInForce();
        bool ShouldSerializeExpirationTimestamp();
        bool ShouldSerializeMinVolume();
        bool ShouldSerializeStopLoss();
        bool ShouldSerializeTakeProfit();
        bool ShouldSerializeComment();
        bool ShouldSerializeMethod();
        bool ShouldSerializeBaseSlippagePrice();
        bool ShouldSerializeLabel();
        bool ShouldSerializeChannel();
        bool ShouldSerializePositionId();
        bool ShouldSerializeClientOrderId();
        bool ShouldSerializeClientToken();
        bool ShouldSerializeRelativeStopLoss();
        bool ShouldSerializeRelativeTakeProfit();
        bool ShouldSerializeStake();
        bool ShouldSerializeDesiredVWAP();
        bool ShouldSerializeGuaranteedStopLoss();
        bool ShouldSerializeCheckTolerance();
    }
}
