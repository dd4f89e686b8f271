/*
 * Contract for fetching chunk items between two stamps as a cancellable promise. The constraints
 * tie each chunk to the stamp type and require a range-capable request type with a parameterless
 * constructor.
 */
using System.Collections.Generic;
using System.Threading;
using Common.Domain.Promises;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;

namespace Common.Connection.Chunks;

// ReSharper disable once UnusedTypeParameter
public interface IChunkyRequesterBase<TChunk, TChunkRequest, TChunkResponse, in TStamp>
    where TChunk : IId, IStampable<TStamp>
    where TChunkRequest : IRangeable<TStamp>, new()
    where TChunkResponse : IChunkyListResponse<TChunk>
{
    IPromise<ValuePromiseResult<IEnumerable<TChunk>>> RequestItemsAsync(CancellationToken cancellationToken,
        TStamp from, TStamp to);
}
