/*
 * Immutable carrier for the order id, execution price and position id of a closing execution,
 * together with the raw server execution event they came from. No values are checked on
 * construction.
 */
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.Positions
{
    public class PositionClosedLogRequiredEventArgs
    {
        public PositionClosedLogRequiredEventArgs(long orderId, double executionPrice, long positionId, ProtoExecutionEvent protoExecutionEvent)
        {
            OrderId = orderId;
            ExecutionPrice = executionPrice;
            PositionId = positionId;
            ProtoExecutionEvent = protoExecutionEvent;
        }

        public long OrderId { get; }

        public double ExecutionPrice { get; }

        public long PositionId { get; }

        public ProtoExecutionEvent ProtoExecutionEvent { get; }
    }
}
