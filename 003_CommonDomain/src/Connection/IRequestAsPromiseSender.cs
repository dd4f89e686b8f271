/*
 * Sends an untyped request object and returns a promise of a result that carries the response.
 */
using System.Threading;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.Connection
{
	public interface IRequestAsPromiseSender
	{
		/// <summary>
		/// The token defaults to null, so callers may omit cancellation.
		/// </summary>
		IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = null);
	}
}
