/*
 * Converts a protobuf bonus history entry into a domain bonus transaction. ClientWithdraw maps to
 * Withdrawal and every other operation type maps to Deposit. The amount is the sum of the absolute
 * values of both deltas, and the date is read from the timestamp in Unix milliseconds.
 */
using System;
using Common.Domain.Bonuses;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using Mobile.LocalizedStrings;

namespace Common.Infrastructure.Server.Repositories.Bonuses
{
	[Export(InstanceKind.PerDependency, typeof (ITranslator<ProtoBonusDepositWithdraw, IBonusTransaction>))]
	public class BonusTransactionTranslator : ITranslator<ProtoBonusDepositWithdraw, IBonusTransaction>
	{
		public IBonusTransaction ToDomain(ProtoBonusDepositWithdraw protoObject)
		{
			var orderId = protoObject.BonusHistoryId;
			var type = protoObject.OperationType == ProtoChangeBonusType.ClientWithdraw ? BonusType.Withdrawal : BonusType.Deposit;
			// Signs are dropped before adding. For example, an IbDelta of -10 and a ManagerDelta
			// of 5, after precision conversion, give 15.
			var amount = Math.Abs(protoObject.ToMoneyWithPrecision(protoObject.IbDelta)) + Math.Abs(protoObject.ToMoneyWithPrecision(protoObject.ManagerDelta));
			var description = protoObject.ExternalNote;
			// An exact, case-sensitive match on the note text. Any other wording counts as not a
			// conversion.
			var isConvert = description == "Bonus conversion";
			var date = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoObject.ChangeBonusTimestamp);

			return new BonusTransaction(orderId, type, isConvert, amount, description, date);

		}
	}
}
