/*
 * Produces chunk requests. The type constraint requires a parameterless constructor and IRangeable
 * over the stamp type.
 */
namespace Common.Infrastructure.Chunks
{
    using Core.Connection.Protobuf.Common;

    public interface IChunkyListRequestFactory<out TChunkRequest, TStamp>
        where TChunkRequest : IRangeable<TStamp>, new()
    {
        TChunkRequest GetRequest();
    }
}
