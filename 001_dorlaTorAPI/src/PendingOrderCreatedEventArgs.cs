namespace dorlaTor.API
{
    /// <summary>The event args being returned when pending order is created</summary>
    public class PendingOrderCreatedEventArgs
    {
        /// <summary>
        /// Internal, so only the platform creates these; the order is stored as given.
        /// </summary>
        internal PendingOrderCreatedEventArgs(PendingOrder pendingOrder)
        {
            PendingOrder = pendingOrder;
        }

        /// <summary> The pending order </summary>
        public PendingOrder PendingOrder { get; }
    }
}
