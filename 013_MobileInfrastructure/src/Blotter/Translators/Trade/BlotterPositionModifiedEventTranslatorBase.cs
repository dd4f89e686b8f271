/*
 * Turns position-modified execution events into PositionModifiedBlotterItem. Subclasses supply
 * only the proto item type and the repository. The kind of modification comes from the header's
 * ItemType, and size and side come from the position's trade data. Stop loss and take profit
 * depend on whether the proto reports them set, and trader credentials are looked up by the
 * payload's TraderLogin after the repository is ready.
 */
using System.Threading.Tasks;
using Common.Domain.Repositories.Account;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Infrastructure.Blotter.Translators.Extensions;
using Mobile.Protobuf.Blotter;
using Common.Infrastructure.Extensions;
using Mobile.Protobuf.Extensions;
using Mobile.Domain.Blotter.Events.Trade;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    public abstract class BlotterPositionModifiedEventTranslatorBase :
        BlotterPayloadTranslatorBase<ProtoCSBlotterExecutionEvent>
    {
        private readonly ICloudCredentialsRepository _cloudCredentialsRepository;

        protected BlotterPositionModifiedEventTranslatorBase(ICloudCredentialsRepository cloudCredentialsRepository)
        {
            _cloudCredentialsRepository = cloudCredentialsRepository;
        }

        protected override async Task<IBlotterItem> TranslateAsync(
            ProtoBlotterItem protoBlotterItem,
            ProtoCSBlotterExecutionEvent payload,
            IPublicCancellationToken cancellationToken)
        {
            var payloadPosition = payload.Position;
            // ShouldSerializeStopLoss reports whether the optional field is present; ThenNullable
            // combines that flag with the value, so the nullable passed as stopLoss depends on
            // presence, not only on the stored number.
            var stopLoss = payloadPosition.ShouldSerializeStopLoss().ThenNullable(payloadPosition.StopLoss);
            var takeProfit = payloadPosition.ShouldSerializeTakeProfit().ThenNullable(payloadPosition.TakeProfit);

            var traderCredentials = await _cloudCredentialsRepository.GetTraderCredentialsAsync(payload.TraderLogin, cancellationToken);

            var info = new PositionModifiedEventInfo(
                positionModifiedType: protoBlotterItem.ItemType.ToPositionModifiedType(),
                size: payloadPosition.TradeData.ToBlotterSize(),
                symbolName: payload.SymbolName,
                tradeSide: payloadPosition.TradeData.TradeSide.ToTradeSide(),
                takeProfit: takeProfit,
                stopLoss: stopLoss,
                positionId: payloadPosition.PositionId,
                traderCredentials: traderCredentials);

            var blotterItem = new PositionModifiedBlotterItem(
                dynamicAndNotUniqueId: protoBlotterItem.ItemId,
                utcItemTime: protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
                analyticItemType: protoBlotterItem.ItemType.ToString(),
                eventInfo: info);

            return blotterItem;
        }
    }
}
