/*
 * Maps a server record of an introduced trader onto the domain IntroducedTrader, converting dates
 * from milliseconds and amounts into money.
 */
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using System;

namespace Common.Infrastructure.Server.Partners.IntroducedTraders
{
	[Export(InstanceKind.Single, typeof(IIntroducedTraderTranslator))]
	public class IntroducedTraderTranslator : IIntroducedTraderTranslator
	{
		public Domain.Partner.IntroducedTrader ToDomain(ProtoIntroducedTrader protoObject)
		{
			DateTime? lastLoginDate = null;
			// The last login date is read only when the proto reports it as set for serialization;
			// otherwise the trader gets a null last login date.
			if (protoObject.ShouldSerializeLastLoginDate())
			{
				lastLoginDate = protoObject.LastLoginDate.GetDateTimeFromMilliseconds();
			}

			var creationDate = protoObject.CreationDate.GetDateTimeFromMilliseconds();

			// The checked cast throws OverflowException for a login outside the int range instead
			// of silently wrapping it.
			return new Domain.Partner.IntroducedTrader(checked((int)protoObject.Login),
				protoObject.TraderId,
				creationDate,
				lastLoginDate,
				protoObject.ToMoneyWithPrecision(protoObject.Balance),
				protoObject.DepositCurrency,
				protoObject.RebateRate,
				protoObject.IntroducingBroker,
				protoObject.Name,
				protoObject.Email,
				protoObject.Phone,
				protoObject.MonthlyVolumeInUsd.ToMoneyFromCents(),
				protoObject.GroupMonthlyVolumeInUsd.ToMoneyFromCents(),
				protoObject.RankId,
				protoObject.ToMoneyWithPrecision(protoObject.IbBonus));
		}
	}
}
