using System;
using Common.Domain.Connection;

namespace Common.Domain.Promises.Requests
{
	public static class ServerRequestExtensions
	{
		/// <summary>
		/// Calls the handler once, when the request completes, whatever the outcome, and then
		/// unsubscribes it.
		/// </summary>
		public static IServerRequest OnComplete(this IServerRequest serverRequest, Action<OperationResultArgs> handler)
		{
			Action<OperationResultArgs> onComplete = null;
			onComplete = args =>
			{
				serverRequest.Complete -= onComplete;
				handler(args);
			};
			serverRequest.Complete += onComplete;
			return serverRequest;
		}
	}
}
