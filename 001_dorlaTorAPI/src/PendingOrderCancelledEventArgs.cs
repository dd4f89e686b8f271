using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>The event args being returned when pending order is cancelled</summary>
    public class PendingOrderCancelledEventArgs
    {
        /// <summary>
        /// Internal so only the platform raises this event; arguments are stored as given, with no
        /// null check.
        /// </summary>
        internal PendingOrderCancelledEventArgs(PendingOrder pendingOrder, PendingOrderCancellationReason reason)
        {
            PendingOrder = pendingOrder;
            Reason = reason;
        }

        /// <summary> The pending order </summary>
        public PendingOrder PendingOrder { get; }

        /// <summary> The reason of cancellation </summary>
        public PendingOrderCancellationReason Reason { get; }
    }
}
