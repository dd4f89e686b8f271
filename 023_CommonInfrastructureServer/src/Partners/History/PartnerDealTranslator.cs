/*
 * Translates one introducing broker deal from the server into a PartnerDeal. It resolves the
 * symbol name through the symbol repository and converts timestamps and amounts into domain units.
 */
using Common.Domain.Repositories;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using System;

namespace Common.Infrastructure.Server.Partners.History
{
	[Export(InstanceKind.Single, typeof(IPartnerDealTranslator))]
	public class PartnerDealTranslator : IPartnerDealTranslator
	{
		private readonly ILazyLightSymbolRepository _symbolRepository;

		public PartnerDealTranslator(ILazyLightSymbolRepository symbolRepository)
		{
			_symbolRepository = symbolRepository;
		}

		public Domain.Partner.PartnerDeal ToDomain(ProtoIntroducingBrokerDeal protoObject)
		{
			long serverDeal = protoObject.DealId;
			// When the repository does not know the symbol, the deal's Id, converted to text, is
			// used as the name.
			var symbolName = _symbolRepository.GetSymbolById(protoObject.SymbolId)?.Name ?? protoObject.Id.ToString();
			DateTime timeOfDeal = protoObject.ExecutionTimestamp.GetDateTimeFromMilliseconds();
			decimal volumeOfDeal = protoObject.FilledVolume.ToMoneyFromCents();
			bool commissionPaid = protoObject.IbCommissionsPaid;
			// Commission, pocket commission and markup are made non-negative and rebate is made
			// non-positive, whatever sign the server sends. For example, a commission of -1.5
			// becomes 1.5 and a rebate of 2 becomes -2.
			decimal commission = Math.Abs(protoObject.ToMoneyWithPrecision(protoObject.IntroducingBrokerCommission));
			decimal pocketCommission = Math.Abs(protoObject.ToMoneyWithPrecision(protoObject.PocketCommission));
			decimal markup = Math.Abs(protoObject.ToMoneyWithPrecision(protoObject.PocketMarkup));
			decimal rebate = -Math.Abs(protoObject.ToMoneyWithPrecision(protoObject.Rebate));

            return new Domain.Partner.PartnerDeal(protoObject.Login, serverDeal, symbolName, timeOfDeal, volumeOfDeal, commissionPaid, commission, pocketCommission, markup, rebate);
		}
	}
}
