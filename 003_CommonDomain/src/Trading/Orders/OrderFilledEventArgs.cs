namespace Common.Domain.Trading.Orders
{
    public class OrderFilledEventArgs
    {
        public OrderFilledEventArgs(IOrder order, bool isPartial)
        {
            Order = order;
            IsPartial = isPartial;
        }

        public IOrder Order { get; }
        /// <summary>
        /// True when only part of the order's volume was filled.
        /// </summary>
        public bool IsPartial { get; }
    }
}
