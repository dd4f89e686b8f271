/*
 * Turns a market-order-filled execution event into a MarketOrderFilledBlotterItem. Payloads
 * without a symbol name or a position yield null. Otherwise the trader credentials are fetched by
 * the payload's trader login. Size, side, measurement units and price all come from the position
 * and its trade data, and the item's UTC millisecond timestamp becomes its date. Take-profit and
 * stop-loss are always left null.
 */
using System.Threading.Tasks;
using Common.Domain.Repositories.Account;
using Common.Infrastructure.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Infrastructure.Blotter.Translators.Extensions;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
	public class BlotterMarketOrderFilledEventTranslator : BlotterPayloadTranslatorBase<ProtoCSBlotterExecutionEvent>
	{
		private readonly ICloudCredentialsRepository _cloudCredentialsRepository;
		
		public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.ItemMarketOrderFilled;
		/// <summary>
		/// The domain type is read from the item class's static BlotterItemType, so this translator
		/// and the item it creates cannot disagree.
		/// </summary>
		public override BlotterItemType[] DomainItemTypes { get; } = { MarketOrderFilledBlotterItem.BlotterItemType };

		public BlotterMarketOrderFilledEventTranslator(ICloudCredentialsRepository cloudCredentialsRepository)
		{
			_cloudCredentialsRepository = cloudCredentialsRepository;
		}

		protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoCSBlotterExecutionEvent payload, IPublicCancellationToken cancellationToken)
		{
			// The guard runs before Position is dereferenced below and before the repository call,
			// so an incomplete payload neither throws here nor triggers a lookup.
			if (payload.SymbolName.IsNullOrEmpty() || payload.Position == null)
			{
				return null;
			}

			var traderCredentials = await _cloudCredentialsRepository
				.GetTraderCredentialsAsync(payload.TraderLogin, cancellationToken);
			// Named arguments keep each payload field tied to its parameter.
			var eventData = new MarketOrderFilledEventInfo(
				size: payload.Position.TradeData.ToBlotterSize(),
				symbolName: payload.SymbolName,
				tradeSide: payload.Position.TradeData.TradeSide.ToTradeSide(),
				takeProfit: null,
				stopLoss: null,
				positionId: payload.Position.PositionId,
				measurementUnits: payload.Position.TradeData.MeasurementUnits,
				positionPrice: payload.Position.Price,
				traderCredentials: traderCredentials);
				
			var dateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoBlotterItem.UtcItemTimestamp);

			return new MarketOrderFilledBlotterItem(
				protoBlotterItem.ItemId,
				dateTime,
				protoBlotterItem.ItemType.ToString(),
				eventData);
		}
	}

}
