/*
 * Strategy that takes chunk list responses, optionally accumulating them, and signals through
 * events when loading must continue up to a stamp or when chunks are finished.
 */
using System;
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;

namespace Common.Connection.Chunks;

public interface IChunkyStrategy<TChunk, TStamp>
    where TChunk : IId
{
    void HandleChunkResponse(IChunkyListResponse<TChunk> chunkListResponse, bool accumulateChunks = true);
    event Action<TStamp> NeedsToLoadTill;
    event Action<Dictionary<long, TChunk>> ChunksFinished;
    void Cleanup();
}
