/*
 * Indexed, countable collection of pending orders that also raises Created, Modified, Cancelled
 * and Filled events; the System import supplies the Action delegate type.
 */
using System;
using System.Collections.Generic;

namespace dorlaTor.API
{
    public interface PendingOrders : IEnumerable<PendingOrder>
    {
        PendingOrder this[int index] { get; }

        int Count { get; }

        event Action<PendingOrderCreatedEventArgs> Created;

        event Action<PendingOrderModifiedEventArgs> Modified;

        event Action<PendingOrderCancelledEventArgs> Cancelled;

        event Action<PendingOrderFilledEventArgs> Filled;
    }
}
