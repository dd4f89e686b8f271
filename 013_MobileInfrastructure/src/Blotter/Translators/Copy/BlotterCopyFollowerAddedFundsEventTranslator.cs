/*
 * Builds a CopyFollowerAddedFundsBlotterItem from a follower-added-funds payload and its blotter
 * header. TranslateAsync first awaits the strategy provider's trader credentials. It then converts
 * the all-time TWROI from server percent and passes that value, with the raw ROI list, to the ROI
 * list translator. The header supplies the id, the UTC timestamp and the item type name; the
 * payload supplies amounts, names and environment.
 */
using System.Threading.Tasks;
using Common.Domain.Repositories.Account;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Infrastructure.Blotter.Translators.Extensions;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public class BlotterCopyFollowerAddedFundsEventTranslator : BlotterPayloadTranslatorBase<ProtoFollowerAddedFundsItem>
    {
        private readonly IBlotterRoiListTranslator _blotterRoiListTranslator;
        private readonly ICloudCredentialsRepository _cloudCredentialsRepository;

        /// <summary>
        /// Pairs the proto item type CopyFollowerAddedFunds with a single domain type of the same
        /// name.
        /// </summary>
        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.CopyFollowerAddedFunds;
        public override BlotterItemType[] DomainItemTypes { get; } = {BlotterItemType.CopyFollowerAddedFunds};

        public BlotterCopyFollowerAddedFundsEventTranslator(
            ICloudCredentialsRepository cloudCredentialsRepository,
            IBlotterRoiListTranslator blotterRoiListTranslator)
        {
            _cloudCredentialsRepository = cloudCredentialsRepository;
            _blotterRoiListTranslator = blotterRoiListTranslator;
        }

        protected override async Task<IBlotterItem> TranslateAsync(
            ProtoBlotterItem protoBlotterItem,
            ProtoFollowerAddedFundsItem protoPayload,
            IPublicCancellationToken cancellationToken)
        {
            // The credentials extension waits for the repository to report ready before the
            // lookup, so this call may wait.
            var traderCredentials = await _cloudCredentialsRepository.GetTraderCredentialsAsync(protoPayload.ProviderTraderLogin, cancellationToken);
            var roiPercentValue = protoPayload.AllTimeTWRoi.ToPercentFromServerPercent();
            // Needs roiPercentValue from the line above, so the conversion must run first; the
            // same value is also stored as allTimeTwroiRate.
            var roi = await _blotterRoiListTranslator.Translate(protoPayload.Roi, roiPercentValue, cancellationToken);

            // The checked cast throws OverflowException if DepositCurrencyDigits does not fit in
            // int. The added amount goes through the payload's ToMoneyWithPrecision, while the
            // live total is converted from cents.
            var blotterItem = new CopyFollowerAddedFundsBlotterItem(
                protoBlotterItem.ItemId,
                protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
                protoBlotterItem.ItemType.ToString(),
                rois: roi,
                allTimeTwroiRate: roiPercentValue,
                // Investment has same currency as deposit
                investmentCurrency: protoPayload.InvestmentCurrency,
                depositCurrencyDigits: checked((int) protoPayload.DepositCurrencyDigits),
                strategyProviderName: protoPayload.StrategyProviderName,
                investorNickname: protoPayload.FollowerNickname,
                additionalInvestment: protoPayload.ToMoneyWithPrecision(protoPayload.AdditionalInvestedAmount),
                totalLiveInvestedFunds: protoPayload.TotalInvestmentLive.ToMoneyFromCents(),
                strategyProviderId: protoPayload.StrategyProviderId,
                followerEnvironmentType: BlotterEnvironmentTypeTranslator.Translate(protoPayload.FollowerEnvironment),
                traderCredentials: traderCredentials);

            return blotterItem;
        }
    }
}
