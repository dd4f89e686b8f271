/*
 * Turns an order-rejected execution event into an OrderRejectedBlotterItem. Payloads without a
 * symbol name or an order yield null. Otherwise the trader credentials are fetched by the
 * payload's trader login. Size, lot size, side, order type, id and entry price come from the
 * order, and the reject reason comes from the deal when one is present. Take-profit and stop-loss
 * are always left null, and the item's UTC millisecond timestamp becomes its date.
 */
using System.Threading.Tasks;
using Common.Domain.Repositories.Account;
using Common.Infrastructure.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Connection.Protobuf.Server.Extensions;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Infrastructure.Blotter.Translators.Extensions;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
	public class BlotterOrderRejectedEventTranslator
		: BlotterPayloadTranslatorBase<ProtoCSBlotterExecutionEvent>
	{
		private readonly ICloudCredentialsRepository _cloudCredentialsRepository;
		
		public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.ItemOrderRejected;
		public override BlotterItemType[] DomainItemTypes { get; } = { OrderRejectedBlotterItem.BlotterItemType };

		public BlotterOrderRejectedEventTranslator(ICloudCredentialsRepository cloudCredentialsRepository)
		{
			_cloudCredentialsRepository = cloudCredentialsRepository;
		}

		protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoCSBlotterExecutionEvent payload, IPublicCancellationToken cancellationToken)
		{
			// A position is not needed here, unlike the filled-order translators. Only the order
			// is dereferenced below.
			if (payload.SymbolName.IsNullOrEmpty() || payload.Order == null)
			{
				return null;
			}

			var traderCredentials = await _cloudCredentialsRepository
				.GetTraderCredentialsAsync(payload.TraderLogin, cancellationToken);
			// GetEntryPrice is read once. The explicit decimal cast below matches the price
			// parameter's type.
			var orderPrice = payload.Order.GetEntryPrice();
			var eventData = new OrderRejectedEventInfo(
				size: payload.Order.TradeData.ToBlotterSize(),
				lotSize: payload.Order.TradeData.LotSize,
				symbolName: payload.SymbolName,
				tradeSide: payload.Order.TradeData.TradeSide.ToTradeSide(),
				orderType: payload.Order.ToOrderType(),
				takeProfit: null,
				stopLoss: null,
				orderId: payload.Order.OrderId,
				price: (decimal) orderPrice,
				rejectReason: payload.Deal?.RejectReason ?? string.Empty,
				traderCredentials: traderCredentials);
				
			var dateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoBlotterItem.UtcItemTimestamp);

			return new OrderRejectedBlotterItem(
				protoBlotterItem.ItemId,
				dateTime,
				protoBlotterItem.ItemType.ToString(),
				eventData);
		}
	}
}
