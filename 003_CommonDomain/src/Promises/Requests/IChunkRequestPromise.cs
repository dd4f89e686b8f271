using System.Collections.Generic;

namespace Common.Domain.Promises.Requests
{
	/// <summary>
	/// A promise of all the chunks of one stamp range, loaded with requests of type TChunkRequest
	/// answered by TChunkResponse.
	/// </summary>
	public interface IChunkRequestPromise<TChunk, TChunkRequest, TChunkResponse, TStamp> : IPromise<ValuePromiseResult<IEnumerable<TChunk>>>
	{
	}
}
