/*
 * Builds a CopyFollowingStartedBlotterItem and wraps the investment details in a
 * CopyInvestmentEventInfo. Credentials are fetched by TraderLogin through
 * IGetTraderCredentialsService rather than the cloud credentials repository, and they may be null.
 * The all-time TWROI is converted from server percent before the ROI list translation that uses
 * it. The header supplies the id, UTC time and type name.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public class BlotterCopyFollowingStartedEventTranslator : BlotterPayloadTranslatorBase<ProtoFollowingStartedItem>
    {
        private readonly IBlotterRoiListTranslator _blotterRoiListTranslator;
        private readonly IGetTraderCredentialsService _getTraderCredentialsService;

        /// <summary>
        /// The proto type FollowingStarted maps to the domain type CopyFollowingStarted; unlike the
        /// other follower translators, the two names differ.
        /// </summary>
        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.FollowingStarted;
        public override BlotterItemType[] DomainItemTypes { get; } = {BlotterItemType.CopyFollowingStarted};

        public BlotterCopyFollowingStartedEventTranslator(
            IGetTraderCredentialsService getTraderCredentialsService,
            IBlotterRoiListTranslator blotterRoiListTranslator)
        {
            _getTraderCredentialsService = getTraderCredentialsService;
            _blotterRoiListTranslator = blotterRoiListTranslator;
        }

        protected override async Task<IBlotterItem> TranslateAsync(
            ProtoBlotterItem protoBlotterItem,
            ProtoFollowingStartedItem protoPayload,
            IPublicCancellationToken cancellationToken)
        {
            // The null-conditional access below lets a missing result pass through as null digits
            // and null sub-account credentials.
            var credentials = await _getTraderCredentialsService.GetAsync(protoPayload.TraderLogin, cancellationToken);
            var roiPercentValue = protoPayload.AllTimeTWRoi.ToPercentFromServerPercent();
            var roi = await _blotterRoiListTranslator.Translate(protoPayload.Roi, roiPercentValue, cancellationToken);

            // Deposit digits come from the credentials, not from the payload, so they are null
            // whenever the credentials are null. The investment amount uses the payload's
            // precision helper.
            var investment = new CopyInvestmentEventInfo(
                strategyProviderName: protoPayload.StrategyProviderName,
                rois: roi,
                allTimeTwroiRate: roiPercentValue,
                depositCurrency: protoPayload.DepositCurrency,
                depositCurrencyDigits: credentials?.DepositAssetCurrencyDigits,
                amount: protoPayload.ToMoneyWithPrecision(protoPayload.Investment),
                followerId: protoPayload.StrategyFollowerId,
                subAccountTraderCredentials: credentials);

            var blotterItem = new CopyFollowingStartedBlotterItem(
                protoBlotterItem.ItemId,
                protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
                protoBlotterItem.ItemType.ToString(),
                copyInvestmentEventInfo: investment);

            return blotterItem;
        }
    }
}
