/*
 * Turns a domain order type into the protobuf order type used in server messages. Each supported
 * value has its own case and every other value throws.
 */
using System;
using Common.Domain.Trade;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Extensions
{
    public static class OrderTypeExtensions
    {
        /// <summary>
        /// A partial-fill market order travels as a market order; order types the server is never
        /// sent (stop-out, SL/TP, market-on-open) throw.
        /// </summary>
        public static ProtoOrderType ToProtoOrderType(this OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Market:
                // Both values map to the same protobuf value, so a server message cannot show
                // whether the order was a partial-fill market order.
                case OrderType.PartialFillMarket:
                    return ProtoOrderType.Market;
                case OrderType.MarketRange:
                    return ProtoOrderType.MarketRange;
                case OrderType.Limit:
                    return ProtoOrderType.Limit;
                case OrderType.Stop:
                    return ProtoOrderType.Stop;
                case OrderType.StopLimit:
                    return ProtoOrderType.StopLimit;
                case OrderType.LimitedRisk:
                    return ProtoOrderType.LimitedRisk;
                default:
                    // Any value without a case lands here, including integers cast to OrderType
                    // that are outside the enum. It throws instead of sending some other order
                    // type.
                    throw new ArgumentOutOfRangeException(nameof(orderType), orderType, null);
            }
        }
    }
}
