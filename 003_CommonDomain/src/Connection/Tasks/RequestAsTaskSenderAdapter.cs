/*
 * Adapts a promise-based request sender to a Task-based API. It awaits the promise, honours
 * cancellation before and after sending, and repackages the outcome as a typed RequestResult.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Connection.Tasks
{
    public class RequestAsTaskSenderAdapter : IRequestAsTaskSender
    {
        private readonly IRequestAsPromiseSender _requestAsPromiseSender;

        public RequestAsTaskSenderAdapter(IRequestAsPromiseSender requestAsPromiseSender)
        {
            _requestAsPromiseSender = requestAsPromiseSender;
        }

        public async Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, CancellationToken cancellationToken) where TResponse : class
        {
            // Already cancelled: throws without sending the request.
            if (cancellationToken.IsCancellationRequested)
                throw new TaskCanceledException();

            var promiseResultWithResult = await _requestAsPromiseSender.SendRequestAsPromise(request, cancellationToken);

            // Cancelled while waiting: the received result is discarded and the task is cancelled
            // instead.
            if (cancellationToken.IsCancellationRequested)
                throw new TaskCanceledException();

            // The "as" cast turns a response of another type into null, while Succeed still
            // carries the server's flag.
            var response = promiseResultWithResult.Response as TResponse;
            return new RequestResult<TResponse>(promiseResultWithResult.Succeed, response, promiseResultWithResult.Error);
        }

        public Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, IPublicCancellationToken cancellationToken) where TResponse : class
        {
            // Unwraps the public token into its System.Threading token and reuses the overload
            // above.
            return SendRequestAsTask<TResponse>(request, cancellationToken.SystemThreadingToken);
        }
    }
}
