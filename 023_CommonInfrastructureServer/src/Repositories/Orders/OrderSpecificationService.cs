/*
 * Decides which protobuf orders the order repository skips when handling execution events: closing
 * orders that are neither Market nor Stop and whose status is Accepted, Created, Cancelled or
 * Reserved.
 */
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.Orders
{
	[Export(InstanceKind.Single, typeof(IOrderSpecificationService))]
	public class OrderSpecificationService : IOrderSpecificationService
	{
		public bool IsOrderMatches(ProtoOrder protoOrder)
		{
			// Example: a closing limit order in status Cancelled matches, while the same order
			// typed Stop does not.
			return !IsMarketOrder(protoOrder)
			       && IsClosingOrder(protoOrder)
			       && (IsOrderAcceptedOrCreated(protoOrder)
			           || IsOrderCancelledOrReserved(protoOrder));
		}

		private static bool IsOrderAcceptedOrCreated(ProtoOrder protoOrder)
		{
			return protoOrder.OrderStatus == ProtoOrderStatus.Accepted
			       || protoOrder.OrderStatus == ProtoOrderStatus.Created;
		}

		private static bool IsOrderCancelledOrReserved(ProtoOrder protoOrder)
		{
			return protoOrder.OrderStatus == ProtoOrderStatus.Cancelled
			       || protoOrder.OrderStatus == ProtoOrderStatus.Reserved;
		}

		private static bool IsClosingOrder(ProtoOrder protoOrder)
		{
			// ClosingOrder is considered only when the field is actually set on the message.
			return protoOrder.ShouldSerializeClosingOrder() && protoOrder.ClosingOrder;
		}

		private static bool IsMarketOrder(ProtoOrder order)
		{
			// Stop orders are grouped with market orders, so they are never matched.
			var isMArket = order.OrderType == ProtoOrderType.Market ||
			               order.OrderType == ProtoOrderType.Stop;

			return isMArket;
		}
	}
}
