/*
 * Hands out one chunked-load promise per call. The requester keeps only the communicator, the
 * strategy factory and the request factory. Each RequestItemsAsync call builds a new
 * ChunkyRequestPromise that starts requesting at once and owns its own strategy, so calls share no
 * chunk state.
 */
using System.Collections.Generic;
using System.Threading;
using Common.Connection.Chunks;
using Core.Container;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Auxiliary;
using Core.Framework.Extension.Connection;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Promises.Requests;

namespace Common.Infrastructure.Chunks
{
	public abstract class ChunkyRequesterBase<TChunk, TChunkRequest, TChunkResponse, TStamp> : IChunkyRequester<TChunk, TChunkRequest, TChunkResponse, TStamp> where TChunk : IId, IStampable<TStamp> where TChunkRequest : IRangeable<TStamp>, new() where TChunkResponse : IChunkyListResponse<TChunk>
	{
		private readonly IChunkyListRequestFactory<TChunkRequest, TStamp> _chunkyListRequestFactory;
		private readonly ICommunicator _communicator;
		private readonly IFactory<IStampAccessor<TChunk, TStamp>, IChunkyStrategy<TChunk, TStamp>> _chunkyStrategyFactory;

		public ChunkyRequesterBase(ICommunicator communicator, IFactory<IStampAccessor<TChunk, TStamp>, IChunkyStrategy<TChunk, TStamp>> chunkyStrategyFactory, IChunkyListRequestFactory<TChunkRequest, TStamp> chunkyListRequestFactory)
		{
			_communicator = communicator;
			_chunkyStrategyFactory = chunkyStrategyFactory;
			_chunkyListRequestFactory = chunkyListRequestFactory;
		}

		/// <summary>
		/// The returned promise has already sent its first request for from..to, unless it was
		/// completed or cancelled during construction, so callers only await or cancel it.
		/// </summary>
		public IPromise<ValuePromiseResult<IEnumerable<TChunk>>> RequestItemsAsync(CancellationToken cancellationToken, TStamp from, TStamp to)
		{
			return new ChunkyRequestPromise<TChunk, TChunkRequest, TChunkResponse, TStamp>(cancellationToken, _communicator, _chunkyStrategyFactory, _chunkyListRequestFactory, from, to);
		}
	}
}
