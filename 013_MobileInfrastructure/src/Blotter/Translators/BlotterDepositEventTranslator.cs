/*
 * Builds a DepositBlotterItem from an execution event. The trader's credentials are looked up by
 * login in the cloud credentials repository. Delta and balance are converted with the precision
 * carried by the deposit-withdraw record itself.
 */
using System.Threading.Tasks;
using Common.Domain.Repositories.Account;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Infrastructure.Blotter.Translators.Extensions;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators
{
    /// <summary>
    /// Only the DepositWithdraw part of an execution event becomes an item.
    /// BlotterItemType.Deposit covers both directions.
    /// </summary>
    public class BlotterDepositEventTranslator : BlotterPayloadTranslatorBase<ProtoCSBlotterExecutionEvent>
    {
        /// <summary>
        /// Source of trader credentials, looked up per event by the payload's trader login.
        /// </summary>
        private readonly ICloudCredentialsRepository _cloudCredentialsRepository;

        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.Deposit;

        public override BlotterItemType[] DomainItemTypes { get; } = { BlotterItemType.Deposit };

        public BlotterDepositEventTranslator(ICloudCredentialsRepository cloudCredentialsRepository)
        {
            _cloudCredentialsRepository = cloudCredentialsRepository;
        }

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoCSBlotterExecutionEvent protoPayload, IPublicCancellationToken cancellationToken)
        {
            var depositWithdraw = protoPayload.DepositWithdraw;

            // An event without a DepositWithdraw record yields null rather than an exception, so
            // callers receive a null IBlotterItem for such events.
            if (depositWithdraw == null)
                return null;

            // The credentials lookup happens only after the null check, so events that produce no
            // item never reach the repository.
            var traderCredentials = await _cloudCredentialsRepository.GetTraderCredentialsAsync(protoPayload.TraderLogin, cancellationToken);

            // Delta and balance are both scaled by ToMoneyWithPrecision on the same record, so
            // they share one precision.
            var delta = depositWithdraw.ToMoneyWithPrecision(depositWithdraw.Delta);
            var balance = depositWithdraw.ToMoneyWithPrecision(depositWithdraw.Balance);
            // The timestamp comes from the blotter envelope as Unix milliseconds, not from the
            // execution payload.
            var dateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoBlotterItem.UtcItemTimestamp);

            return new DepositBlotterItem(protoBlotterItem.ItemId,
                                          dateTime,
                                          protoBlotterItem.ItemType.ToString(),
                                          delta,
                                          depositWithdraw.ExternalNote,
                                          depositWithdraw.BalanceHistoryId,
                                          balance,
                                          traderCredentials);
        }
    }
}
