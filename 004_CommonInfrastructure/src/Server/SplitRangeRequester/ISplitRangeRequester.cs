using System;
using Common.Connection.Chunks;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;

namespace Common.Infrastructure.Server.SplitRangeRequester
{
    /// <summary>
    /// Requests a time range in parts no longer than the span of its split-range strategy, and
    /// completes with the items of all parts.
    /// </summary>
    public interface ISplitRangeRequester<TChunk, TChunkRequest, TChunkResponse> : IChunkyRequesterBase<TChunk, TChunkRequest, TChunkResponse, DateTime>
        where TChunk : IId, IStampable<DateTime>
        where TChunkRequest : IRangeable<DateTime>, new()
        where TChunkResponse : IChunkyListResponse<TChunk>
    {
    }
}
