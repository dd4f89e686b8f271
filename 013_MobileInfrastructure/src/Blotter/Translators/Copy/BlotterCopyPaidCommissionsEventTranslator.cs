/*
 * Builds a CopyPaidCommissionsBlotterItem from a paid-commissions payload. Credentials for the
 * payload's trader login are fetched first and passed on as they are, possibly null. Each money
 * field is converted with the payload's own precision through ToMoneyWithPrecision. These fields
 * are the total fee, the balance, the management fee and the performance fee.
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
    public sealed class BlotterCopyPaidCommissionsEventTranslator
        : BlotterPayloadTranslatorBase<ProtoPaidCommissionsItem>
    {
        private readonly IGetTraderCredentialsService _credentialsService;

        public BlotterCopyPaidCommissionsEventTranslator(IGetTraderCredentialsService credentialsService)
        {
            _credentialsService = credentialsService;
        }

        /// <summary>
        /// This translator accepts PbItCopyPaidCommissions and produces only CopyPaidCommissions.
        /// </summary>
        public override ProtoBlotterItemType ProtoItemType { get; } =
            ProtoBlotterItemType.PbItCopyPaidCommissions;

        public override BlotterItemType[] DomainItemTypes { get; } = {CopyPaidCommissions};

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem,
            ProtoPaidCommissionsItem protoPayload,
            IPublicCancellationToken cancellationToken)
        {
            // If no linked account matches the login, the credentials are null, and the item
            // receives null as its last argument.
            var credentials =
                await _credentialsService.GetAsync(protoPayload.TraderLogin, cancellationToken);

            // The balance-history id is passed through BalanceHistoryIdFormatter before it reaches
            // the item, and the follower id comes from FollowerId. All four ToMoneyWithPrecision
            // results share a type, so swapping two of them would still compile. Keep the argument
            // order in step with the constructor.
            return new CopyPaidCommissionsBlotterItem(
                protoBlotterItem.ItemId,
                protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
                protoBlotterItem.ItemType.ToString(),
                protoPayload.ToMoneyWithPrecision(protoPayload.TotalFee),
                BalanceHistoryIdFormatter.Format(protoPayload.BalanceHistoryId),
                protoPayload.ToMoneyWithPrecision(protoPayload.Balance),
                protoPayload.Currency,
                protoPayload.StrategyProviderName,
                protoPayload.StrategyProviderId,
                protoPayload.ToMoneyWithPrecision(protoPayload.ManagementFee),
                protoPayload.ToMoneyWithPrecision(protoPayload.PerformanceFee),
                protoPayload.FollowerId,
                credentials);
        }
    }
}
