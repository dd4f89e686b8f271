/*
 * Maps an execution type to an order update type: OrderReplaced becomes Update, and every other
 * execution type becomes New.
 */
using Common.Domain.Trading.Orders;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories
{
    public static class ProtoExecutionTypeExtentions
    {
        public static OrderUpdateType ToOrderUpdateType(this ProtoExecutionType executionType)
        {
            switch (executionType)
            {
                case ProtoExecutionType.OrderReplaced:
                    return OrderUpdateType.Update;
                default:
                    return OrderUpdateType.New;
            }
        }
    }
}
