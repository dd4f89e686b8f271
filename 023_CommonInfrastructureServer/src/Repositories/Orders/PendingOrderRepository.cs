/*
 * Presents the pending subset of an order repository. It keeps its own collection of orders whose
 * IsPending is true, filled from the source when the source is ready at construction or when
 * orders are added. An order is dropped once an update shows it is no longer pending. Source
 * events are forwarded only for pending orders, and readiness comes from the wrapped repository
 * through the base class. Dispose detaches each handler attached in the constructor before calling
 * the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events.Simple;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.Trade;
using Common.Domain.Trading.Orders;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.Repositories.Orders
{
    [UsedImplicitly]
    public class PendingOrderRepository : ReadyStatusWrapper, IPendingOrderRepository
    {
        private readonly IOrderRepository _orderRepository;
        /// <summary>
        /// Holds only orders that were pending when added; Items exposes this collection.
        /// </summary>
        private readonly IRepositoryDomainObjectsDictionary<IOrder> _orders;
        private readonly SimpleEvent<OrderUpdatedEventArgs> _orderUpdatedEvent = new SimpleEvent<OrderUpdatedEventArgs>();

        public PendingOrderRepository(IOrderRepository orderRepository,
            IRepositoryDomainObjectsDictionaryFactory repositoryDomainObjectsDictionaryFactory)
            : base(orderRepository)
        {
            _orderRepository = orderRepository;
            _orders = repositoryDomainObjectsDictionaryFactory.Create<IOrder>();

            _orderRepository.OrdersAdded += OnOrdersAdded;
            _orderRepository.OrderUpdated += OnOrderUpdated;
            _orderRepository.Cleared += OnOrdersCleared;
            _orderRepository.IsLoadingChanged += OnIsLoadingChanged;
            _orderRepository.OrderError += OnOrderError;

            _orderRepository.OrderCreated += OrderRepositoryOnOrderCreated;
            _orderRepository.OrderFilled += OrderRepositoryOnOrderFilled;
            _orderRepository.OrderCancelled += OrderRepositoryOnOrderCancelled;

            // If the source is already ready, its current orders are copied now; otherwise they
            // arrive later through OrdersAdded.
            if (_orderRepository.IsReady)
            {
                InitializeOrders();
            }
        }

        public ISimpleEvent<OrderUpdatedEventArgs> OrderUpdatedEvent => _orderUpdatedEvent;
        public event Action<OrderErrorType, IOrder> OrderError;

        public event Action ItemsChanged;

        public event Action<IOrder> OrderCreated;
        public event Action<OrderCancelledEventArgs> OrderCancelled;
        public event Action<OrderFilledEventArgs> OrderFilled;

        public IRepositoryItems<IOrder> Items => _orders;
        public bool IsLoading => _orderRepository.IsLoading;

        public event Action IsLoadingChanged;

        private void OrderRepositoryOnOrderCreated(IOrder order)
        {
            if (IsPendingOrder(order))
            {
                OrderCreated.Raise(order);
            }
        }

        private void OrderRepositoryOnOrderFilled(OrderFilledEventArgs args)
        {
            if (IsPendingOrder(args.Order))
            {
                OrderFilled.Raise(args);
            }
        }

        private void OrderRepositoryOnOrderCancelled(OrderCancelledEventArgs args)
        {
            if (IsPendingOrder(args.Order))
            {
                OrderCancelled.Raise(args);
            }
        }

        private void OnOrderError(OrderErrorType orderErrorType, IOrder order)
        {
            // Errors are filtered with the IsOrderTypePending extension on the order type, while
            // the created, filled and cancelled handlers use IsPendingOrder.
            if (order.OrderType.IsOrderTypePending())
            {
                OrderError.Raise(orderErrorType, order);
            }
        }

        private void InitializeOrders()
        {
            OnOrdersAdded(_orderRepository.Orders);
        }

        private void OnOrdersCleared()
        {
            // Clearing does not raise ItemsChanged.
            _orders.Clear();
        }

        private void OnOrderUpdated(OrderUpdatedEventArgs args)
        {
            // Only orders already tracked here are handled; an update for any other order, even a
            // pending one, changes nothing.
            if (!_orders.TryGetValue(args.Order.Id, out var orderFromAllOrders))
            {
                return;
            }

            if (orderFromAllOrders.IsPending)
            {
                // The event carries the tracked instance found by id, together with the incoming
                // update type.
                _orderUpdatedEvent.Raise(new OrderUpdatedEventArgs(orderFromAllOrders, args.OrderUpdateType));
            }
            else
            {
                // An order that is no longer pending leaves the collection; ItemsChanged is raised
                // in both branches.
                _orders.Remove(orderFromAllOrders);
            }

            ItemsChanged.Raise();
        }

        private void OnOrdersAdded(IEnumerable<IOrder> orders)
        {
            var newOrders = orders
                .Where(order => order.IsPending)
                .ToArray();
            // Skipping an empty batch, for example one in which no order is pending, avoids
            // raising ItemsChanged when nothing was added.
            if (newOrders.Length != 0)
            {
                AddOrders(newOrders);
            }
        }

        private void AddOrders(IEnumerable<IOrder> orders)
        {
            _orders.AddRange(orders);
            ItemsChanged.Raise();
        }

        private void OnIsLoadingChanged()
        {
            IsLoadingChanged.Raise();
        }

        private static bool IsPendingOrder(IOrder order)
        {
            // Pending here means one of three order types, Limit, Stop or StopLimit, and is
            // checked on the type rather than on the order's IsPending state.
            return order.OrderType == OrderType.Limit
                || order.OrderType == OrderType.Stop
                || order.OrderType == OrderType.StopLimit;
        }

        public override void Dispose()
        {
            _orderRepository.OrdersAdded -= OnOrdersAdded;
            _orderRepository.OrderUpdated -= OnOrderUpdated;
            _orderRepository.Cleared -= OnOrdersCleared;
            _orderRepository.IsLoadingChanged -= OnIsLoadingChanged;
            _orderRepository.OrderError -= OnOrderError;

            _orderRepository.OrderCreated -= OrderRepositoryOnOrderCreated;
            _orderRepository.OrderFilled -= OrderRepositoryOnOrderFilled;
            _orderRepository.OrderCancelled -= OrderRepositoryOnOrderCancelled;

            base.Dispose();
        }
    }
}
