/*
 * Creates the typed result wrapper around a given server request and translator. The wrapper
 * subscribes to the request's completion while it is being built, so no further call is needed to
 * receive results.
 */
using Common.Domain.Connection;
using Common.Infrastructure.Server.Translators;

namespace Common.Infrastructure.Server.Services
{
	public class ServerRequestWithResultFactory<TProtoResponse, TResult> : IServerRequestWithResultFactory<TProtoResponse, TResult> where TProtoResponse : class
	{
		public IServerRequestWithResult<TResult> Create(IServerRequest serverRequest, IAsyncTranslator<TProtoResponse, TResult> translator)
		{
			return new ServerRequestWithResult<TProtoResponse, TResult>(serverRequest, translator);
		}
	}
}
