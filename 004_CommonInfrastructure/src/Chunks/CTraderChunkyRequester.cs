/*
 * Binds the chunked requester base to an IServerCommunicator and passes the communicator, the
 * strategy factory and the request factory straight through, so all request and chunk handling
 * lives in the base.
 */
using Core.Container;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Auxiliary;
using Core.Framework.Extension.Connection;
using Common.Connection.Chunks;
using Common.Domain.Connection;

namespace Common.Infrastructure.Chunks
{
	public class CTraderChunkyRequester<TChunk, TChunkRequest, TChunkResponse, TStamp> : ChunkyRequesterBase<TChunk, TChunkRequest, TChunkResponse, TStamp> where TChunk : IId, IStampable<TStamp> where TChunkRequest : IRangeable<TStamp>, new() where TChunkResponse : IChunkyListResponse<TChunk>
	{
		public CTraderChunkyRequester(IServerCommunicator communicator, IFactory<IStampAccessor<TChunk, TStamp>, IChunkyStrategy<TChunk, TStamp>> chunkyStrategyFactory, IChunkyListRequestFactory<TChunkRequest, TStamp> chunkyListRequestFactory) : base(communicator, chunkyStrategyFactory, chunkyListRequestFactory)
		{
		}
	}
}
