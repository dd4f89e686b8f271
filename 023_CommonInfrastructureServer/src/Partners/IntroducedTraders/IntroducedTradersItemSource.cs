/*
 * Binds the generic chunked source to introduced traders. It requests pages of
 * ProtoIntroducedTrader over a time range, and IIntroducedTraderTranslator turns each one into a
 * domain IntroducedTrader.
 */
using Common.Connection.Chunks;
using Common.Domain.Promises;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using System;

namespace Common.Infrastructure.Server.Partners.IntroducedTraders
{
	/// <summary>
	/// PerDependency export, so each repository gets its own source with its own cancellation
	/// token.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IChunkyItemsSourceSource<Domain.Partner.IntroducedTrader>))]
	public class IntroducedTradersItemSource : ChunkyItemsSourceBase<Domain.Partner.IntroducedTrader, ProtoIntroducedTrader, ProtoIntroducedTraderListReq, ProtoIntroducedTraderListRes>
	{
		/// <summary>
		/// Has no logic of its own; requesting, translation and cancellation on Dispose are all
		/// inherited.
		/// </summary>
		public IntroducedTradersItemSource(IChunkyRequester<ProtoIntroducedTrader, ProtoIntroducedTraderListReq, ProtoIntroducedTraderListRes, DateTime> chunkRequester, IIntroducedTraderTranslator translator, ICancellationTokenSourceFactory cancellationTokenSourceFactory) : base(chunkRequester, translator, cancellationTokenSourceFactory)
		{
		}
	}
}
