/*
 * Shared translation for every position-closed item kind. Subclasses only declare their proto item
 * type, and this method builds a PositionClosedEventInfo from the payload's position, its deal and
 * the deal's close detail. The proto item type is mapped to the closing kind through
 * ToPositionClosedType and is also stored as the item's type string, so one method serves all
 * subclasses. The payload is expected to carry Position, Deal and ClosePositionDetail: all three
 * are read directly, with no null check.
 */
using System.Threading.Tasks;
using Common.Domain.Repositories.Account;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Server;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Infrastructure.Blotter.Translators.Extensions;
using Mobile.Protobuf.Extensions;
using static Core.Framework.Extension.Extensions.BooleanExtentions;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
	public abstract class BlotterPositionClosedEventTranslatorBase
		: BlotterPayloadTranslatorBase<ProtoCSBlotterExecutionEvent>
	{
		private readonly ICloudCredentialsRepository _cloudCredentialsRepository;

		protected BlotterPositionClosedEventTranslatorBase(ICloudCredentialsRepository cloudCredentialsRepository)
		{
			_cloudCredentialsRepository = cloudCredentialsRepository;
		}

		protected override async Task<IBlotterItem> TranslateAsync(
			Mobile.Protobuf.Blotter.ProtoBlotterItem protoBlotterItem,
			ProtoCSBlotterExecutionEvent payload,
			IPublicCancellationToken cancellationToken)
		{
			var payloadPosition = payload.Position;
			var payloadDeal = payload.Deal;
			var closePositionDetail = payloadDeal.ClosePositionDetail;

			// Each protection level passes through ThenNullable, gated by its ShouldSerialize
			// flag, so a value is kept only when the close detail reports that field as set.
			var stopLoss = closePositionDetail.ShouldSerializeStopLoss().ThenNullable(closePositionDetail.StopLoss);
			var takeProfit = closePositionDetail.ShouldSerializeTakeProfit().ThenNullable(closePositionDetail.TakeProfit);
			var itemType = protoBlotterItem.ItemType;

			var traderCredentials = await _cloudCredentialsRepository
				.GetTraderCredentialsAsync(payload.TraderLogin, cancellationToken);
			// Size comes from the deal, but side and measurement units come from the position's
			// trade data. Net profit is scaled with the close detail's own money precision.
			var eventInfo = new PositionClosedEventInfo(
				positionClosedType: itemType.ToPositionClosedType(),
				executionPrice: payloadDeal.ExecutionPrice,
				dealType: payloadDeal.DealType.ToDealType(),
				dealId: payloadDeal.DealId,
				size: payloadDeal.ToBlotterSize(),
				symbolName: payload.SymbolName,
				tradeSide: payloadPosition.TradeData.TradeSide.ToTradeSide(),
				takeProfit: takeProfit,
				stopLoss: stopLoss,
				positionId: payloadPosition.PositionId,
				netProfit: closePositionDetail.ToMoneyWithPrecision(closePositionDetail.NetProfit),
				measurementUnits: payloadPosition.TradeData.MeasurementUnits,
				traderCredentials: traderCredentials);

			// Like the other translators, the item date is built from the UTC millisecond
			// timestamp.
			var utcItemTimestamp = protoBlotterItem.UtcItemTimestamp;
			var eventDateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(utcItemTimestamp);
			
			return new PositionClosedBlotterItem(
				protoBlotterItem.ItemId,
				eventDateTime,
				itemType.ToString(),
				eventInfo);
		}
	}
}
