/*
 * Event payload naming the order that changed and the kind of update, both set once at
 * construction and read-only after.
 */
namespace Common.Domain.Trading.Orders
{
    public class OrderUpdatedEventArgs
    {
        public OrderUpdatedEventArgs(IOrder order, OrderUpdateType orderUpdateType)
        {
            Order = order;
            OrderUpdateType = orderUpdateType;
        }

        public IOrder Order { get; }
        public OrderUpdateType OrderUpdateType { get; }
    }
}
