/*
 * Event payload naming the order that was cancelled and the reason for it, both fixed at
 * construction.
 */
namespace Common.Domain.Trading.Orders
{
    public class OrderCancelledEventArgs
    {
        public OrderCancelledEventArgs(IOrder order, PendingOrderCancellationReason reason)
        {
            Order = order;
            Reason = reason;
        }

        public IOrder Order { get; }
        public PendingOrderCancellationReason Reason { get; }
    }
}
