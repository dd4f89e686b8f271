/*
 * Binds the generic chunked source to introducing broker deals. The chunk requester fetches pages
 * of ProtoIntroducingBrokerDeal for a time range, and IPartnerDealTranslator turns each one into a
 * PartnerDeal.
 */
using Common.Connection.Chunks;
using Common.Domain.Partner;
using Common.Domain.Promises;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using System;

namespace Common.Infrastructure.Server.Partners.History
{
	/// <summary>
	/// PerDependency export, so each deals repository gets its own source and cancellation
	/// token.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IChunkyItemsSourceSource<PartnerDeal>))]
	public class PartnerDealSource : ChunkyItemsSourceBase<PartnerDeal, ProtoIntroducingBrokerDeal, ProtoIntroducingBrokerDealListReq, ProtoIntroducingBrokerDealListRes>
	{
		/// <summary>
		/// Adds no behaviour of its own; loading, translation and cancellation all come from the
		/// base class.
		/// </summary>
		public PartnerDealSource(IChunkyRequester<ProtoIntroducingBrokerDeal, ProtoIntroducingBrokerDealListReq, ProtoIntroducingBrokerDealListRes, DateTime> chunkRequester, IPartnerDealTranslator translator, ICancellationTokenSourceFactory cancellationTokenSourceFactory) : base(chunkRequester, translator, cancellationTokenSourceFactory)
		{
		}
	}
}
