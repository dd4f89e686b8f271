/*
 * Turns a pending-order-filled execution event into a PendingOrderFilledBlotterItem. A result is
 * produced only when the payload has a symbol name, a position and an order. The trader
 * credentials are fetched by the payload's trader login. The data is mixed: side, order type and
 * order id come from the order, while size, measurement units, position id and the recorded price
 * come from the position. Take-profit and stop-loss are always left null.
 */
using System.Threading.Tasks;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Infrastructure.Blotter.Translators.Extensions;
using Mobile.Protobuf.Blotter;
using Common.Domain.Repositories.Account;
using Common.Infrastructure.Extensions;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
	public class BlotterPendingOrderFilledEventTranslator
		: BlotterPayloadTranslatorBase<ProtoCSBlotterExecutionEvent>
	{
		private readonly ICloudCredentialsRepository _cloudCredentialsRepository;
		
		public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.ItemPendingOrderFilled;
		public override BlotterItemType[] DomainItemTypes { get; } = { PendingOrderFilledBlotterItem.BlotterItemType };

		public BlotterPendingOrderFilledEventTranslator(ICloudCredentialsRepository cloudCredentialsRepository)
		{
			_cloudCredentialsRepository = cloudCredentialsRepository;
		}

		protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoCSBlotterExecutionEvent payload, IPublicCancellationToken cancellationToken)
		{
			// All three fields are used below. A missing one returns null before the repository
			// call.
			if (payload.SymbolName.IsNullOrEmpty() || payload.Position == null || payload.Order == null)
			{
				return null;
			}

			var traderCredentials = await _cloudCredentialsRepository
				.GetTraderCredentialsAsync(payload.TraderLogin, cancellationToken);
			var eventInfo = new PendingOrderFilledEventInfo(
				size: payload.Position.TradeData.ToBlotterSize(),
				symbolName: payload.SymbolName,
				tradeSide: payload.Order.TradeData.TradeSide.ToTradeSide(),
				orderType: payload.Order.ToOrderType(),
				takeProfit: null,
				stopLoss: null,
				orderId: payload.Order.OrderId,
				positionId: payload.Position.PositionId,
				measurementUnits: payload.Position.TradeData.MeasurementUnits,
				orderPrice: payload.Position.Price,
				traderCredentials: traderCredentials);

			var dateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoBlotterItem.UtcItemTimestamp);

			return new PendingOrderFilledBlotterItem(
				protoBlotterItem.ItemId,
				dateTime,
				protoBlotterItem.ItemType.ToString(),
				eventInfo);
		}
	}
}
