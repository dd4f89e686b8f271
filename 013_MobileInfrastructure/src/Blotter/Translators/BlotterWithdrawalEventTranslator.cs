/*
 * Turns a withdrawal execution event into a WithdrawalBlotterItem, or returns null when the
 * payload has no deposit/withdraw block. It looks up trader credentials by the payload's trader
 * login, scales the amounts with the block's own money precision, and turns the item's UTC
 * millisecond timestamp into a date. ProtoItemType and DomainItemTypes declare the proto and
 * domain item types this translator covers.
 */
using System;
using System.Threading.Tasks;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Infrastructure.Blotter.Translators.Extensions;
using Mobile.Protobuf.Blotter;
using Common.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators
{
	public class BlotterWithdrawalEventTranslator
		: BlotterPayloadTranslatorBase<ProtoCSBlotterExecutionEvent>
	{
		private readonly ICloudCredentialsRepository _cloudCredentialsRepository;

		public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.ItemWithdrawalType;

		public override BlotterItemType[] DomainItemTypes { get; } = { BlotterItemType.Withdrawal };

		public BlotterWithdrawalEventTranslator(ICloudCredentialsRepository cloudCredentialsRepository)
		{
			_cloudCredentialsRepository = cloudCredentialsRepository;
		}

		protected override async Task<IBlotterItem> TranslateAsync(
			ProtoBlotterItem protoBlotterItem,
			ProtoCSBlotterExecutionEvent protoPayload,
			IPublicCancellationToken cancellationToken)
		{
			var depositWithdraw = protoPayload.DepositWithdraw;
			// The check comes before the credentials lookup, so a payload with no withdrawal data
			// costs no repository call and yields no item.
			if (depositWithdraw == null)
			{
				return null;
			}

			var traderCredentials = await _cloudCredentialsRepository
				.GetTraderCredentialsAsync(protoPayload.TraderLogin, cancellationToken);

			// Only the magnitude is kept, so a scaled delta of -150 is stored as 150. The balance
			// on the next line keeps its sign.
			var delta 	 = Math.Abs(depositWithdraw.ToMoneyWithPrecision(depositWithdraw.Delta));
			var balance  = depositWithdraw.ToMoneyWithPrecision(depositWithdraw.Balance);
			var dateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoBlotterItem.UtcItemTimestamp);

			return new WithdrawalBlotterItem(
				protoBlotterItem.ItemId,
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
