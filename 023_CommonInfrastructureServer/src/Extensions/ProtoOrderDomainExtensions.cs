using System;
using Common.Domain;
using Common.Domain.Trade;
using Common.Domain.Trading.Protection;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Extensions
{
    public static class ProtoOrderDomainExtensions
    {
        /// <summary>
        /// A reserved order is still waiting for execution, so it reads as accepted; unknown values
        /// go to the unknown enum handler with Error as the fallback.
        /// </summary>
        public static OrderStatus ToDomain(this ProtoOrderStatus protoOrderStatus)
        {
            switch (protoOrderStatus)
            {
                case ProtoOrderStatus.Accepted:
                case ProtoOrderStatus.Reserved:
                    // Accepted and Reserved share this return, so the domain cannot tell them
                    // apart afterwards.
                    return OrderStatus.Accepted;
                case ProtoOrderStatus.Created:
                    return OrderStatus.Created;
                case ProtoOrderStatus.Cancelled:
                    return OrderStatus.Cancelled;
                default:
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoOrderStatus, OrderStatus.Error, nameof(ProtoOrderDomainExtensions));
            }
        }

        /// <summary>
        /// The four trigger methods map one to one by name; an unlisted server value falls back to
        /// Trade.
        /// </summary>
        public static OrderTriggerMethod ToDomain(this ProtoOrderTriggerMethod protoTriggerMethod)
        {
            switch (protoTriggerMethod)
            {
                case ProtoOrderTriggerMethod.Trade:
                    return OrderTriggerMethod.Trade;
                case ProtoOrderTriggerMethod.Opposite:
                    return OrderTriggerMethod.Opposite;
                case ProtoOrderTriggerMethod.DoubleTrade:
                    return OrderTriggerMethod.DoubleTrade;
                case ProtoOrderTriggerMethod.DoubleOpposite:
                    return OrderTriggerMethod.DoubleOpposite;
                default:
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoTriggerMethod, OrderTriggerMethod.Trade, nameof(ProtoOrderDomainExtensions));
            }
        }

        /// <summary>
        /// The exact inverse of the map above, except that an unlisted value throws instead of
        /// falling back.
        /// </summary>
        public static ProtoOrderTriggerMethod ToProto(this OrderTriggerMethod triggerMethod)
        {
            switch (triggerMethod)
            {
                case OrderTriggerMethod.Trade:
                    return ProtoOrderTriggerMethod.Trade;
                case OrderTriggerMethod.Opposite:
                    return ProtoOrderTriggerMethod.Opposite;
                case OrderTriggerMethod.DoubleTrade:
                    return ProtoOrderTriggerMethod.DoubleTrade;
                case OrderTriggerMethod.DoubleOpposite:
                    return ProtoOrderTriggerMethod.DoubleOpposite;
                default:
                    throw new ArgumentOutOfRangeException(nameof(triggerMethod), triggerMethod, null);
            }
        }

        public static ProtoTradeSide ToProtoTradeSide(this TradeSide tradeSide)
        {
            switch (tradeSide)
            {
                case TradeSide.Buy:
                    return ProtoTradeSide.Buy;
                case TradeSide.Sell:
                    return ProtoTradeSide.Sell;
                default:
                    // Reached by any TradeSide value other than Buy or Sell, such as a cast
                    // integer; the exception carries that value.
                    throw new ArgumentOutOfRangeException(nameof(tradeSide), tradeSide, null);
            }
        }
    }
}
