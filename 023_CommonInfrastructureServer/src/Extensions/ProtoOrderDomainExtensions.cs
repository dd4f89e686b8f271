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
                    return OrderStatus.Accepted;
                case ProtoOrderStatus.Created:
                    return OrderStatus.Created;
                case ProtoOrderStatus.Cancelled:
                    return OrderStatus.Cancelled;
                default:
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoOrderStatus, OrderStatus.Error, nameof(ProtoOrderDomainExtensions));
            }
        }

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
    }
}
