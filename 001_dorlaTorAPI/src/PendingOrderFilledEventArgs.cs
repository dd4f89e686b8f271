namespace dorlaTor.API
{
    /// <summary>The event args being returned when pending order is filled</summary>
    public class PendingOrderFilledEventArgs
    {
        /// <summary>
        /// Pairs the filled order with the position it produced; both are stored unchanged.
        /// </summary>
        internal PendingOrderFilledEventArgs(PendingOrder pendingOrder, Position position)
        {
            PendingOrder = pendingOrder;
            Position = position;
        }

        /// <summary> The pending order </summary>
        public PendingOrder PendingOrder { get; }

        /// <summary> The position </summary>
        public Position Position { get; }
    }
}
