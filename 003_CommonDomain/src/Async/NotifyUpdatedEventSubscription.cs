/*
 * Turns the next updated event from an INotifyUpdatedEvent into a Task that completes with true,
 * or is canceled through an IPublicCancellationToken. The constructor adds this object as a
 * listener and subscribes to the token's Canceled event. It then checks the token once, so a token
 * that is already canceled cancels the task at once. OnUpdated and a cancellation both call
 * Cleanup, which detaches both subscriptions. The Try* setters keep only the first outcome.
 */
using System.Threading.Tasks;
using Common.Domain.Equality;
using Common.Domain.Listeners;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    /// <summary>
    /// Helper class to convert <see cref="INotifyUpdatedEvent"/> to a single <see cref="Task"/>.
    /// </summary>
    public class NotifyUpdatedEventSubscription: IUpdatedEventListener
    {
        private readonly IPublicCancellationToken _cancellationToken;
        private readonly TaskCompletionSource<bool> _taskCompletionSource;
        private readonly INotifyUpdatedEvent _updatedEventSource;

        /// <summary>
        /// <see cref="Task"/>
        /// </summary>
        public Task Task => _taskCompletionSource.Task;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="updatedEventSource"></param>
        /// <param name="cancellationToken"></param>
        public NotifyUpdatedEventSubscription(INotifyUpdatedEvent updatedEventSource, IPublicCancellationToken cancellationToken)
        {
            _taskCompletionSource = new TaskCompletionSource<bool>();
            _updatedEventSource = updatedEventSource;
            _cancellationToken = cancellationToken;
            _updatedEventSource.UpdatedEvent.AddListener(this, true);
            _cancellationToken.Canceled += CheckForCancellation;

            // Without this check, a token canceled before the subscription would leave the task
            // pending.
            CheckForCancellation();
        }

        /// <summary>
        /// Invokes when updated
        /// </summary>
        public void OnUpdated()
        {
            // Cleanup runs before the result is set, so one event completes the task and later
            // events no longer reach this object.
            Cleanup();
            _taskCompletionSource.TrySetResult(true);
        }

        private void CheckForCancellation()
        {
            // Canceled may fire, or this may be called, while the token is not canceled, so the
            // flag is read each time.
            if (!_cancellationToken.IsCanceled)
            {
                return;
            }

            Cleanup();
            _taskCompletionSource.TrySetCanceled();
        }

        private void Cleanup()
        {
            _updatedEventSource.UpdatedEvent.RemoveListener(this);
            _cancellationToken.Canceled -= CheckForCancellation;
        }
    }
}
