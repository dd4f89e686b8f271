/*
 * Declares the settable fields of an order amendment request: prices, time in force and
 * expiration, volume or stake, stop loss and take profit in absolute and relative form, protection
 * flags and trigger methods.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    public interface IProtoAmendOrderRequest
    {
        long OrderId { get; set; }
        ProtoTimeInForce TimeInForce { get; set; }
        double LimitPrice { get; set; }
        double StopPrice { get; set; }
        long ExpirationTimestamp { get; set; }
        long MinVolume { get; set; }
        double StopLoss { get; set; }
        double TakeProfit { get; set; }
        string Channel { get; set; }
        long RelativeStopLoss { get; set; }
        long RelativeTakeProfit { get; set; }
        long Volume { get; set; }
        bool GuaranteedStopLoss { get; set; }
        long Stake { get; set; }
        bool TrailingStopLoss { get; set; }
        int SlippageInPoints { get; set; }
        ProtoOrderTriggerMethod StopTriggerMethod { get; set; }
        ProtoOrderTriggerMethod StopLossTriggerMethod { get; set; }

        /// <summary>
        /// Only these two fields expose a ShouldSerialize check on this interface, so callers can
        /// ask whether they will be written; the others cannot be queried this way.
        /// </summary>
        bool ShouldSerializeStopPrice();
        bool ShouldSerializeStopLoss();
    }
}
