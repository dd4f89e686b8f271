/*
 * Real-time order lifecycle notifications for creation, cancellation and fill.
 */
using System;

namespace Common.Domain.Trading.Orders
{
    public interface IOrderRepositoryRealTimeEventsProvider
    {
        event Action<IOrder> OrderCreated;
        event Action<OrderCancelledEventArgs> OrderCancelled;
        event Action<OrderFilledEventArgs> OrderFilled;
    }
}
