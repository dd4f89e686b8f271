namespace dorlaTor.API
{
    /// <summary>The event args being returned when pending order is modified</summary>
    public class PendingOrderModifiedEventArgs
    {
        /// <summary>
        /// Internal constructor; the order is stored as given, with no validation.
        /// </summary>
        internal PendingOrderModifiedEventArgs(PendingOrder pendingOrder)
        {
            PendingOrder = pendingOrder;
        }

        /// <summary> The pending order </summary>
        public PendingOrder PendingOrder { get; }
    }
}
