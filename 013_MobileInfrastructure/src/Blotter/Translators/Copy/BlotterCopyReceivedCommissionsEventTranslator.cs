/*
 * Builds a CopyReceivedCommissionsBlotterItem from a received-commissions payload. Credentials are
 * fetched by the payload's trader login and handed on unchanged, even when null. The other
 * arguments come straight from the payload or the envelope. Five money values are converted with
 * the payload's own precision: total fee, balance, management fee, performance fee and volume fee.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Protobuf.Blotter;
using static Mobile.Domain.Blotter.Events.BlotterItemType;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public sealed class BlotterCopyReceivedCommissionsEventTranslator
        : BlotterPayloadTranslatorBase<ProtoReceivedCommissionsItem>
    {
        private readonly IGetTraderCredentialsService _credentialsService;

        public BlotterCopyReceivedCommissionsEventTranslator(IGetTraderCredentialsService credentialsService)
        {
            _credentialsService = credentialsService;
        }

        /// <summary>
        /// PbItCopyReceivedCommissions is mapped to the single domain type CopyReceivedCommissions.
        /// </summary>
        public override ProtoBlotterItemType ProtoItemType { get; } =
            ProtoBlotterItemType.PbItCopyReceivedCommissions;

        public override BlotterItemType[] DomainItemTypes { get; } = {CopyReceivedCommissions};

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem,
            ProtoReceivedCommissionsItem protoPayload,
            IPublicCancellationToken cancellationToken)
        {
            // The result is null when the login has no linked account. It is not checked here and
            // goes to the item as it is.
            var credentials =
                await _credentialsService.GetAsync(protoPayload.TraderLogin, cancellationToken);

            // The balance-history id goes in as the payload holds it, without a formatter. The
            // five money arguments all come from ToMoneyWithPrecision, so a swap between them
            // would compile unnoticed. Match the constructor's order.
            return new CopyReceivedCommissionsBlotterItem(
                protoBlotterItem.ItemId,
                protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
                protoBlotterItem.ItemType.ToString(),
                protoPayload.ToMoneyWithPrecision(protoPayload.TotalFee),
                protoPayload.BalanceHistoryId,
                protoPayload.ToMoneyWithPrecision(protoPayload.Balance),
                protoPayload.Currency,
                protoPayload.StrategyProviderName,
                protoPayload.StrategyProviderId,
                protoPayload.ToMoneyWithPrecision(protoPayload.ManagementFee),
                protoPayload.ToMoneyWithPrecision(protoPayload.PerformanceFee),
                protoPayload.ToMoneyWithPrecision(protoPayload.VolumeFee),
                credentials);
        }
    }
}
