/*
 * Converts a follower-created-copying payload and its blotter header into a
 * CopyFollowerCreatedCopyingBlotterItem. Trader credentials for ProviderTraderLogin are awaited
 * first. The all-time TWROI is then converted from server percent and translated, together with
 * the proto ROI list, into domain ROIs. Header fields give the id, UTC time and analytic item type
 * name; every other constructor argument comes from the payload.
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
    public class BlotterCopyFollowerCreatedCopyingEventTranslator : BlotterPayloadTranslatorBase<ProtoFollowerCreatedCopyingItem>
    {
        /// <summary>
        /// Turns the proto ROI list into domain ROIs, given the already converted all-time TWROI.
        /// </summary>
        private readonly IBlotterRoiListTranslator _blotterRoiListTranslator;
        /// <summary>
        /// Source of the provider trader's credentials, read only after the repository reports
        /// ready.
        /// </summary>
        private readonly ICloudCredentialsRepository _cloudCredentialsRepository;

        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.CopyFollowerCreatedCopying;
        /// <summary>
        /// The domain type is CopyFollowerCreatedCopying.
        /// </summary>
        public override BlotterItemType[] DomainItemTypes { get; } = {BlotterItemType.CopyFollowerCreatedCopying};

        public BlotterCopyFollowerCreatedCopyingEventTranslator(
            ICloudCredentialsRepository cloudCredentialsRepository,
            IBlotterRoiListTranslator blotterRoiListTranslator)
        {
            _cloudCredentialsRepository = cloudCredentialsRepository;
            _blotterRoiListTranslator = blotterRoiListTranslator;
        }

        protected override async Task<IBlotterItem> TranslateAsync(
            ProtoBlotterItem protoBlotterItem,
            ProtoFollowerCreatedCopyingItem protoPayload,
            IPublicCancellationToken cancellationToken)
        {
            var traderCredentials = await _cloudCredentialsRepository.GetTraderCredentialsAsync(protoPayload.ProviderTraderLogin, cancellationToken);
            var roiValue = protoPayload.AllTimeTWRoi.ToPercentFromServerPercent();
            // Depends on roiValue from the previous line, so the percent conversion must stay
            // ahead of this call.
            var roi = await _blotterRoiListTranslator.Translate(protoPayload.Roi, roiValue, cancellationToken);

            // InvestedAmount uses the payload's precision helper and TotalInvestmentLive is
            // converted from cents. The checked cast of DepositCurrencyDigits throws
            // OverflowException instead of wrapping when the value is outside int range. The
            // follower's nickname goes in as investorNickname.
            var blotterItem = new CopyFollowerCreatedCopyingBlotterItem(
                protoBlotterItem.ItemId,
                protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
                protoBlotterItem.ItemType.ToString(),
                rois: roi,
                allTimeTwroiRate: roiValue,
                investmentCurrency: protoPayload.InvestmentCurrency,
                depositCurrencyDigits: checked((int) protoPayload.DepositCurrencyDigits),
                strategyProviderName: protoPayload.StrategyProviderName,
                investorNickname: protoPayload.FollowerNickname,
                investmentAmount: protoPayload.ToMoneyWithPrecision(protoPayload.InvestedAmount),
                totalLiveInvestedFunds: protoPayload.TotalInvestmentLive.ToMoneyFromCents(),
                strategyProviderId: protoPayload.StrategyProviderId,
                followerEnvironmentType: BlotterEnvironmentTypeTranslator.Translate(protoPayload.FollowerEnvironment),
                traderCredentials: traderCredentials);

            return blotterItem;
        }
    }
}
