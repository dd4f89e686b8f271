/*
 * Fetches the items whose time stamps fall in a date range by giving each request its own promise.
 * The promise splits the range using the strategy's RangeToSplit and asks the chunky requester for
 * one part after another. The requester holds only these two collaborators and keeps no
 * per-request state, so separate calls do not share progress.
 */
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
    /// Each call gets its own promise, which asks the chunky requester for one part of the range
    /// after another.
    /// </summary>
    public class SplitRangeRequester<TChunk, TChunkRequest, TChunkResponse> : ISplitRangeRequester<TChunk, TChunkRequest, TChunkResponse>
        where TChunk : IId, IStampable<DateTime>
        where TChunkRequest : IRangeable<DateTime>, new()
        where TChunkResponse : IChunkyListResponse<TChunk>
    {
        private readonly ISplitRangeStrategy _splitRangeStrategy;
        private readonly IChunkyRequester<TChunk, TChunkRequest, TChunkResponse, DateTime> _chunkyRequester;

        public SplitRangeRequester(ISplitRangeStrategy splitRangeStrategy, IChunkyRequester<TChunk, TChunkRequest, TChunkResponse, DateTime> chunkyRequester)
        {
            _splitRangeStrategy = splitRangeStrategy;
            _chunkyRequester = chunkyRequester;
        }

        public IPromise<ValuePromiseResult<IEnumerable<TChunk>>> RequestItemsAsync(CancellationToken cancellationToken, DateTime from, DateTime to)
        {
            // RangeToSplit is read at call time, so a change in the strategy affects only later
            // requests. The token, from and to are passed to the promise without checks.
            return new SplitRangeRequestPromise<TChunk, TChunkRequest, TChunkResponse>(cancellationToken, _chunkyRequester, _splitRangeStrategy.RangeToSplit, from, to);
        }
    }
}
