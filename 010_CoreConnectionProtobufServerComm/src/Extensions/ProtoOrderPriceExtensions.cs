using Core.Connection.Protobuf.Server.Common;

namespace Core.Connection.Protobuf.Server.Extensions
{
    public static class ProtoOrderPriceExtensions
    {
        /// <summary>
        /// The price the order asks to enter at: the limit price of a limit order, the stop price
        /// of a stop or stop-limit order; 0 for orders that carry no such price (market orders).
        /// </summary>
        public static double GetEntryPrice(this ProtoOrder protoOrder)
        {
            switch (protoOrder.OrderType)
            {
                case ProtoOrderType.Limit:
                    return protoOrder.LimitPrice;
                case ProtoOrderType.Stop:
                case ProtoOrderType.StopLimit:
                    return protoOrder.StopPrice;
                default:
                    return 0;
            }
        }
    }
}
