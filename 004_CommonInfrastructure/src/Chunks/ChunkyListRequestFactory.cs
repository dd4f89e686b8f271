/*
 * Returns a new range request per call, so callers fill From and To on separate instances.
 */
using Core.Connection.Protobuf.Common;

namespace Common.Infrastructure.Chunks
{
	internal class ChunkyListRequestFactory<TChunkRequest, TStamp> : IChunkyListRequestFactory<TChunkRequest, TStamp> where TChunkRequest : IRangeable<TStamp>, new()
	{
		public TChunkRequest GetRequest()
		{
			return new TChunkRequest();
		}
	}
}
