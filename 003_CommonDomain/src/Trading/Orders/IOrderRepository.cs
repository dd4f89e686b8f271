/*
 * Defines order error categories and the order repository, which holds the current orders and
 * reports clears, additions, updates, typed errors and real-time order events.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;

namespace Common.Domain.Trading.Orders
{
    /// <summary>
    /// Passed with OrderError. Unknown is value zero and therefore the default.
    /// </summary>
    public enum OrderErrorType
    {
        Unknown,
        ShortTradingNotAllowed,
        TradeNoMoney
    }

    public interface IOrderRepository : ILoadingStatusProvider, IReadyStatusProvider, IOrderRepositoryRealTimeEventsProvider
    {
        event Action Cleared;
        event Action<IEnumerable<IOrder>> OrdersAdded;
        event Action<OrderUpdatedEventArgs> OrderUpdated;
        event Action<OrderErrorType, IOrder> OrderError;
        IEnumerable<IOrder> Orders { get; }
    }
}
