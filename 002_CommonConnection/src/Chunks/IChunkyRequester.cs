using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;

namespace Common.Connection.Chunks;

/// <summary>
/// Requests the items of a stamp range from the server in chunks.
/// </summary>
public interface IChunkyRequester<TChunk, TChunkRequest, TChunkResponse, in TStamp>
    : IChunkyRequesterBase<TChunk, TChunkRequest, TChunkResponse, TStamp>
    where TChunk : IId, IStampable<TStamp>
    where TChunkRequest : IRangeable<TStamp>, new()
    where TChunkResponse : IChunkyListResponse<TChunk>
{
}
