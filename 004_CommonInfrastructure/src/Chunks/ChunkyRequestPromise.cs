/*
 * Loads a stamp range from the server in chunks and completes with the chunks it collects. The
 * constructor builds a chunk strategy, subscribes to its events and sends the first request for
 * the range from its start to `to`. Each successful response goes to the strategy, which then does
 * one of two things. It can ask for another range through NeedsToLoadTill, which sends a new
 * request with the same start. Or it can raise ChunksFinished, which completes the promise with
 * the received chunks. A failed response completes the promise with a failure result, and Cleanup
 * detaches from the strategy.
 */
using System.Threading;
using Common.Connection.Chunks;
using Core.Container;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Auxiliary;
using Core.Framework.Extension.Connection;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Promises.Requests;
using System.Collections.Generic;

namespace Common.Infrastructure.Chunks
{
	public class ChunkyRequestPromise<TChunk, TChunkRequest, TChunkResponse, TStamp> : Promise<ValuePromiseResult<IEnumerable<TChunk>>>, IChunkRequestPromise<TChunk, TChunkRequest, TChunkResponse, TStamp>
		where TChunk : IId, IStampable<TStamp>
		where TChunkRequest : IRangeable<TStamp>, new()
		where TChunkResponse : IChunkyListResponse<TChunk>
	{
		private readonly IChunkyListRequestFactory<TChunkRequest, TStamp> _chunkyListRequestFactory;
		private readonly IChunkyStrategy<TChunk, TStamp> _chunkyStrategy;
		private readonly ICommunicator _communicator;
		private readonly TStamp _requestFrom;

		public ChunkyRequestPromise(CancellationToken cancellationToken, ICommunicator communicator, IFactory<IStampAccessor<TChunk, TStamp>, IChunkyStrategy<TChunk, TStamp>> chunkyStrategyFactory, IChunkyListRequestFactory<TChunkRequest, TStamp> chunkyListRequestFactory, TStamp requestFrom, TStamp to) : base(cancellationToken)
		{
			_communicator = communicator;
			_chunkyStrategy = chunkyStrategyFactory.Create(new StampAccessor<TChunk, TStamp>());
			_chunkyListRequestFactory = chunkyListRequestFactory;
			_requestFrom = requestFrom;
			_chunkyStrategy.ChunksFinished += OnChunkyStrategyChunksFinished;
			_chunkyStrategy.NeedsToLoadTill += OnChunkyStrategyNeedsToLoadTill;
			// Skips the first request if the base constructor already left the promise completed
			// or cancelled.
			if (!IsCompleted && !IsCancelled)
			{
				RequestTill(to);
			}
		}

		private void RequestTill(TStamp to)
		{
			_communicator.SendRequest(GetAndModifyRequest(to)).OnComplete(OnServerRequestComplete);
		}

		private TChunkRequest GetAndModifyRequest(TStamp to)
		{
			TChunkRequest request = _chunkyListRequestFactory.GetRequest();
			// Every request keeps the original start stamp, and only the end moves as the strategy
			// asks for more.
			request.From = _requestFrom;
			request.To = to;
			return request;
		}

		private void OnServerRequestComplete(OperationResultArgs operationResultArgs)
		{
			// Late responses are dropped, so nothing reaches the strategy after the result is set
			// or the promise is cancelled.
			if (IsCompleted || IsCancelled)
			{
				return;
			}
			if (operationResultArgs.Succeed)
			{
				_chunkyStrategy.HandleChunkResponse((IChunkyListResponse<TChunk>)(TChunkResponse)operationResultArgs.Response, true);
				return;
			}
			FailsAndDisposeCancellationTokenCallback();
		}

		private void OnChunkyStrategyNeedsToLoadTill(TStamp to)
		{
			RequestTill(to);
		}

		protected override void Cleanup()
		{
			base.Cleanup();
			_chunkyStrategy.ChunksFinished -= OnChunkyStrategyChunksFinished;
			_chunkyStrategy.NeedsToLoadTill -= OnChunkyStrategyNeedsToLoadTill;
		}

		private void OnChunkyStrategyChunksFinished(Dictionary<long, TChunk> receivedChunks)
		{
			RaiseCompleted(new ValuePromiseResult<IEnumerable<TChunk>>(true, receivedChunks.Values));
		}

		private void FailsAndDisposeCancellationTokenCallback()
		{
			RaiseCompleted(ValuePromiseResult.Fail<IEnumerable<TChunk>>());
		}
	}
}
