/*
 * Maps a protobuf order to the domain order type, checking special cases before the plain type
 * switch.
 */
using Common.Domain.Trade;
using Common.Infrastructure.Services;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Extensions
{
	public static class ProtoOrderExtensions
	{
		public static OrderType ToOrderType(this ProtoOrder protoOrder)
		{
			// ShouldSerializeIsStopOut guards against an unset flag, and a set stop-out flag wins
			// over every other field.
			if (protoOrder.ShouldSerializeIsStopOut() && protoOrder.IsStopOut == true)
			{
				return OrderType.StopOut;
			}

			// A market order with ExecuteAndEliminate time in force becomes PartialFillMarket,
			// while other order types with that setting fall through to the switch.
			if (protoOrder.TimeInForce == ProtoTimeInForce.ExecuteAndEliminate && protoOrder.OrderType == ProtoOrderType.Market)
			{
				return OrderType.PartialFillMarket;
			}

			switch (protoOrder.OrderType)
			{
				case ProtoOrderType.Market:
					return OrderType.Market;
				case ProtoOrderType.MarketRange:
					return OrderType.MarketRange;
				case ProtoOrderType.Stop:
					return OrderType.Stop;
				case ProtoOrderType.StopLimit:
					return OrderType.StopLimit;
				case ProtoOrderType.Limit:
					return OrderType.Limit;
				case ProtoOrderType.LimitedRisk:
					return OrderType.LimitedRisk;
				default:
					return UnknownEnumHelper.HandleUnknownEnumValue(protoOrder.OrderType, OrderType.Market, nameof(ProtoOrderExtensions));
			}
		}
	}
}
