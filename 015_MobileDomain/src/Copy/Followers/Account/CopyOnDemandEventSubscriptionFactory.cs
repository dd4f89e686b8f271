/*
 * Starts a copy subscription request as soon as Create is called and returns a handle. Disposing
 * the handle cancels the request and, if the subscription had succeeded, sends the matching
 * unsubscribe request. Before it is sent, the subscribe request waits until follower requests are
 * allowed. The wait and the send share one private cancellation token.
 */
namespace Mobile.Domain.Copy.Followers.Account
{
    using Core.Container.Attributes;
    using Core.Framework.Extension.Cancellation;
    using Core.Framework.Extension.Disposables;
    using Common.Domain.Connection.Tasks;
    using Common.Domain.Extensions;
    using System;
    using System.Threading.Tasks;
    using Extensions;

    [Export(InstanceKind.Single, "Copy", typeof(ICopyOnDemandEventSubscriptionFactory))]
    public class CopyOnDemandEventSubscriptionFactory : ICopyOnDemandEventSubscriptionFactory
    {
        private readonly ICopyAvailableRequestsStatusReader _availableRequestsStatusReader;
        private readonly ICopyCommunicator _copyCommunicator;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        public CopyOnDemandEventSubscriptionFactory(
            ICopyCommunicator copyCommunicator,
            ICopyAvailableRequestsStatusReader availableRequestsStatusReader,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _copyCommunicator = copyCommunicator;
            _availableRequestsStatusReader = availableRequestsStatusReader;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        public IDisposable Create<TSubscribeRequest, TUnsubscribeRequest>(TSubscribeRequest subscribeRequest, TUnsubscribeRequest unsubscribeRequest)
        {
            IPrivateCancellationToken requestToken = _privateCancellationTokenFactory.Create();

            Task<RequestResult<object>> responseTask = CreateResponseTask(subscribeRequest, requestToken);

            // Disposing runs this asynchronous lambda. Cancelling first stops a request that is
            // still waiting or in flight, and the awaited result then shows whether the
            // subscription was ever accepted.
            return new RelayDisposable(async () =>
            {
                requestToken.Cancel();
                RequestResult<object> requestResult = await responseTask.HandleCancellation();
                // A null or failed result means nothing was subscribed, so no unsubscribe is sent.
                if (requestResult?.Succeed != true)
                {
                    return;
                }

                // The unsubscribe is skipped while the communicator is not ready.
                if (_copyCommunicator.IsReady)
                {
                    _copyCommunicator.SendRequest(unsubscribeRequest);
                }
            });
        }

        private async Task<RequestResult<object>> CreateResponseTask<TSubscribeRequest>(TSubscribeRequest subscribeRequest, IPrivateCancellationToken requestToken)
        {
            await _availableRequestsStatusReader.FollowersRequestsAllowedAsync(requestToken.PublicToken);
            return await _copyCommunicator.SendRequestAsTask<object>(subscribeRequest, requestToken.PublicToken);
        }
    }
}
