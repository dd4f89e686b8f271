/*
 * Combines a plain server request with an asynchronous translator to produce a result-bearing
 * request. The translator maps a protobuf response class to the result type.
 */
using Common.Domain.Connection;
using Common.Infrastructure.Server.Translators;

namespace Common.Infrastructure.Server.Services
{
    public interface IServerRequestWithResultFactory<TProtoResponse, TResult> where TProtoResponse : class
    {
        IServerRequestWithResult<TResult> Create(IServerRequest serverRequest,
            IAsyncTranslator<TProtoResponse, TResult> translator);
    }
}
