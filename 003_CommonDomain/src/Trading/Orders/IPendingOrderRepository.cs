/*
 * Pending-order repository with real-time order events, an update event object, typed errors and
 * an argument-less ItemsChanged signal.
 */
using System;
using Common.Domain.Application.Events.Simple;
using Common.Domain.Repositories;

namespace Common.Domain.Trading.Orders
{
    public interface IPendingOrderRepository : IOrderRepositoryRealTimeEventsProvider, IFrontendRepository<IOrder>
    {
        ISimpleEvent<OrderUpdatedEventArgs> OrderUpdatedEvent { get; }
        event Action<OrderErrorType, IOrder> OrderError;
        event Action ItemsChanged;
    }
}
