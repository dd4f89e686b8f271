/*
 * Cancels chosen pending orders or all of them, exposing a busy flag and its change event.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Trading.Orders
{
    public interface ICancelPendingOrdersService
    {
        bool IsBusy { get; }
        void CancelAll();
        event Action IsBusyChanged;
        void Cancel(IEnumerable<IOrder> orders);
    }
}
