/*
 * Gives the algo a read-only list of pending orders together with the order events. The list is
 * held by reference, so the indexer, Count and enumeration all forward to it and see whatever its
 * owner has put there. The owner fires Created, Modified, Cancelled and Filled by calling the
 * Invoke methods, each of which wraps its arguments in a fresh event-args object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using dorlaTor.API;
using dorlaTor.API.Collections;
using Core.Framework.Extension.Extensions;

namespace Mobile.CrossDomain.PendingOrders
{
    /// <summary>
    /// The account's pending orders as the algo sees them: a live view over the controller's list,
    /// with the events the controller raises.
    /// </summary>
    public class PendingOrders : dorlaTor.API.PendingOrders
    {
        private readonly IReadonlyList<PendingOrder> _items;

        public PendingOrders(IReadonlyList<PendingOrder> items)
        {
            _items = items;
        }

        public PendingOrder this[int index] => _items[index];

        public int Count => _items.Count;

        public event Action<PendingOrderCreatedEventArgs> Created;

        public event Action<PendingOrderModifiedEventArgs> Modified;

        public event Action<PendingOrderCancelledEventArgs> Cancelled;

        public event Action<PendingOrderFilledEventArgs> Filled;

        public void InvokeOrderCreated(PendingOrder pendingOrder)
        {
            Created.Raise(new PendingOrderCreatedEventArgs(pendingOrder));
        }

        public void InvokeOrderModified(PendingOrder pendingOrder)
        {
            Modified.Raise(new PendingOrderModifiedEventArgs(pendingOrder));
        }

        public void InvokeOrderCancelled(PendingOrder pendingOrder, PendingOrderCancellationReason reason)
        {
            Cancelled.Raise(new PendingOrderCancelledEventArgs(pendingOrder, reason));
        }

        /// <summary>
        /// Filled pairs the order with the position it produced, so a handler can follow the order
        /// into the positions list.
        /// </summary>
        public void InvokeOrderFilled(PendingOrder pendingOrder, Position position)
        {
            Filled.Raise(new PendingOrderFilledEventArgs(pendingOrder, position));
        }

        public IEnumerator<PendingOrder> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        /// <summary>
        /// Non-generic enumeration reuses the generic enumerator, so both walk the same list.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
