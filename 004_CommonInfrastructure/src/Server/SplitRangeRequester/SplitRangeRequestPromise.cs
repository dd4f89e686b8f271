using System;
using System.Collections.Generic;
using System.Threading;
using Common.Connection.Chunks;
using Common.Domain.Promises;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;

namespace Common.Infrastructure.Server.SplitRangeRequester
{
    /// <summary>
    /// Requests [from, to] part by part, from the oldest part on, each part at most rangeToSplit
    /// long. Items are kept by Id, so an item at the border of two parts appears once. Any failed
    /// part fails the whole promise.
    /// </summary>
    public class SplitRangeRequestPromise<TChunk, TChunkRequest, TChunkResponse> : Promise<ValuePromiseResult<IEnumerable<TChunk>>>
        where TChunk : IId, IStampable<DateTime>
        where TChunkRequest : IRangeable<DateTime>, new()
        where TChunkResponse : IChunkyListResponse<TChunk>
    {
        private readonly IChunkyRequesterBase<TChunk, TChunkRequest, TChunkResponse, DateTime> _chunkyRequester;
        private readonly TimeSpan _rangeToSplit;
        private readonly DateTime _to;
        private readonly Dictionary<long, TChunk> _receivedItems = new Dictionary<long, TChunk>();
        private DateTime _partFrom;
        private DateTime _partTo;

        public SplitRangeRequestPromise(CancellationToken cancellationToken, IChunkyRequesterBase<TChunk, TChunkRequest, TChunkResponse, DateTime> chunkyRequester, TimeSpan rangeToSplit, DateTime from, DateTime to)
            : base(cancellationToken)
        {
            _chunkyRequester = chunkyRequester;
            _rangeToSplit = rangeToSplit;
            _to = to;
            _partFrom = from;
            if (!IsCompleted && !IsCancelled)
            {
                RequestPart();
            }
        }

        private void RequestPart()
        {
            // A span that is not positive cannot split anything: the rest is asked for at once.
            _partTo = _rangeToSplit > TimeSpan.Zero && _to - _partFrom > _rangeToSplit ? _partFrom + _rangeToSplit : _to;
            _chunkyRequester.RequestItemsAsync(CancellationToken, _partFrom, _partTo).OnCompleted(OnPartCompleted);
        }

        private void OnPartCompleted(ValuePromiseResult<IEnumerable<TChunk>> result)
        {
            if (IsCompleted || IsCancelled)
            {
                return;
            }
            if (!result.Succeed)
            {
                RaiseCompleted(ValuePromiseResult.Fail<IEnumerable<TChunk>>());
                return;
            }
            if (result.Value != null)
            {
                foreach (var item in result.Value)
                {
                    _receivedItems[item.Id] = item;
                }
            }
            if (_partTo >= _to)
            {
                RaiseCompleted(ValuePromiseResult.Success<IEnumerable<TChunk>>(_receivedItems.Values));
                return;
            }
            _partFrom = _partTo;
            RequestPart();
        }
    }
}
