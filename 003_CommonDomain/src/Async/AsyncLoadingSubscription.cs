/*
 * Turns an ILoadingStatusProvider into a Task that completes once IsLoading is false, or is
 * canceled when the token fires. The constructor registers the cancel callback, subscribes to
 * IsLoadingChanged, then checks the current state at once. Whichever path finishes first
 * unsubscribes and disposes the registration. The Try* setters turn any later outcome into a
 * no-op.
 */
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Repositories;

namespace Common.Domain.Async
{
    /// <summary>
    /// Helper class to convert <see cref="ILoadingStatusProvider"/> to <see cref="Task"/>.
    /// </summary>
    public class AsyncLoadingSubscription
    {
        private readonly TaskCompletionSource<object> _taskCompletionSource = new();
        private readonly ILoadingStatusProvider _loadingStatusProvider;
        private readonly CancellationTokenRegistration _cancellationTokenRegistration;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="loadingStatusProvider"></param>
        /// <param name="cancellationToken"></param>
        public AsyncLoadingSubscription(ILoadingStatusProvider loadingStatusProvider, CancellationToken cancellationToken)
        {
            _loadingStatusProvider = loadingStatusProvider;
            _cancellationTokenRegistration = cancellationToken.Register(OnCancel);
            _loadingStatusProvider.IsLoadingChanged += OnIsLoadingChanged;
            // Checking after subscribing means a load that is already finished completes the task
            // at once, and a change between the check and the subscription is not missed.
            OnIsLoadingChanged();
        }

        private void OnCancel()
        {
            CleanUp();
            // TrySetCanceled does nothing if the result was already set, so a late cancel cannot
            // fault the task.
            _taskCompletionSource.TrySetCanceled();
        }

        /// <summary>
        /// <see cref="System.Threading.Tasks.Task"/>.
        /// </summary>
        public Task Task => _taskCompletionSource.Task;

        private void OnIsLoadingChanged()
        {
            // While loading is still true, the handler stays subscribed and waits for the next
            // change.
            if (_loadingStatusProvider.IsLoading)
            {
                return;
            }

            CleanUp();
            // The task resolves with null, since it only signals that loading finished.
            _taskCompletionSource.TrySetResult(null);

        }

        private void CleanUp()
        {
            _loadingStatusProvider.IsLoadingChanged -= OnIsLoadingChanged;
            _cancellationTokenRegistration.Dispose();
        }
    }
}
