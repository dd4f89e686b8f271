/*
 * Supplies order-type strings for analytics: a create-order command's type is converted to the
 * protobuf order type and rendered with ToString, while close-position requests are always
 * reported as Market.
 */
using Core.Connection.Protobuf.Server.Common;
using Common.Domain.Trading.Commands;
using Common.Infrastructure.Server.Extensions;
using Core.Container.Attributes;

namespace Common.Infrastructure.Analytic.Monitors.Trading
{
	[Export(InstanceKind.Single, typeof(IOrderTypeForAnalyticProvider))]
	public class OrderTypeForAnalyticProvider : IOrderTypeForAnalyticProvider
	{
		public string GetOrderType(ICreateOrderCommand command)
		{
			return command.OrderType.ToProtoOrderType().ToString();
		}

		public string GetOrderTypeForClosePositionRequest()
		{
			return ProtoOrderType.Market.ToString();
		}
	}
}
