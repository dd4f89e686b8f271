/*
 * Declares the settable fields of a position amendment request: its position id, stop loss and
 * take profit, protection flags and the trigger method.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    public interface IProtoAmendPositionRequest
    {
        long PositionId { get; set; }
        double StopLoss { get; set; }
        double TakeProfit { get; set; }
        string Channel { get; set; }
        bool GuaranteedStopLoss { get; set; }
        bool TrailingStopLoss { get; set; }
        ProtoOrderTriggerMethod StopLossTriggerMethod { get; set; }
    }
}
