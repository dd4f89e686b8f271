/*
 * Builds a CopyFollowingStrategyProviderStoppedBlotterItem from a follower's "strategy provider
 * stopped" record. The trader's credentials are fetched first by login. The server's all-time
 * TWROI is converted a single time and handed to the ROI list translator along with the payload's
 * ROI entries. The rows, rate, currency, digits, investment, follower id and credentials then form
 * a CopyInvestmentEventInfo, which the item wraps with the envelope's id, time and type name.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Copy.Roi;
using Mobile.Protobuf.Blotter;
using static Mobile.Domain.Blotter.Events.BlotterItemType;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public class
        BlotterCopyFollowingStrategyProviderStoppedEventTranslator : BlotterPayloadTranslatorBase<
            ProtoFollowingStrategyProviderStoppedItem>
    {
        private readonly IBlotterRoiListTranslator _blotterRoiListTranslator;
        private readonly IGetTraderCredentialsService _getTraderCredentialsService;

        public BlotterCopyFollowingStrategyProviderStoppedEventTranslator(
            IGetTraderCredentialsService getTraderCredentialsService,
            IBlotterRoiListTranslator blotterRoiListTranslator)
        {
            _getTraderCredentialsService = getTraderCredentialsService;
            _blotterRoiListTranslator = blotterRoiListTranslator;
        }

        /// <summary>
        /// This declares PbItCopyFollowingStrategyStopped as the accepted proto type and
        /// CopyFollowingStrategyProviderStopped as the only domain type produced.
        /// </summary>
        public override ProtoBlotterItemType ProtoItemType { get; } =
            ProtoBlotterItemType.PbItCopyFollowingStrategyStopped;

        public override BlotterItemType[] DomainItemTypes { get; } = { CopyFollowingStrategyProviderStopped };

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem,
            ProtoFollowingStrategyProviderStoppedItem protoPayload,
            IPublicCancellationToken cancellationToken)
        {
            // Credentials may be null when the login has no linked account. Only the digits are
            // read from them, and safely through ?..
            var credentials =
                await _getTraderCredentialsService.GetAsync(protoPayload.TraderLogin, cancellationToken);

            // One conversion serves both the ROI translator and the event info, so their rates
            // cannot differ.
            var allTimeTwroiRate = protoPayload.AllTimeTWRoi.ToPercentFromServerPercent();

            var roiRows = await _blotterRoiListTranslator.Translate(protoPayload.Roi, allTimeTwroiRate,
                cancellationToken);

            // The deposit currency comes from the payload, while its digit count comes from the
            // credentials. The investment is converted with the payload's precision.
            var eventInfo = new CopyInvestmentEventInfo(
                protoPayload.StrategyProviderName,
                roiRows,
                allTimeTwroiRate,
                protoPayload.DepositCurrency,
                credentials?.DepositAssetCurrencyDigits,
                protoPayload.ToMoneyWithPrecision(protoPayload.Investment),
                protoPayload.StrategyFollowerId,
                credentials);

            // The envelope's UTC millisecond timestamp becomes a DateTime, and its item type enum
            // is stored by name.
            return new CopyFollowingStrategyProviderStoppedBlotterItem(
                protoBlotterItem.ItemId,
                protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
                protoBlotterItem.ItemType.ToString(),
                eventInfo);
        }
    }
}
