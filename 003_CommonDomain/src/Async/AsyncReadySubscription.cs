using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Domain.Async
{
    /// <summary>
    /// Helper class to convert <see cref="IReadyStatusProvider"/> to <see cref="Task"/>.
    /// </summary>
    public class AsyncReadySubscription
    {
        private readonly TaskCompletionSource<object> _taskCompletionSource = new();
        private readonly IReadyStatusProvider _readyStatusProvider;
        private readonly CancellationTokenRegistration _cancellationTokenRegistration;

        /// <summary>
        /// Factory method to create an instance of AsyncReadySubscription.
        /// </summary>
        /// <param name="readyStatusProvider"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <exception cref="TaskCanceledException"></exception>
        public static Task WaitForReady(IReadyStatusProvider readyStatusProvider, CancellationToken cancellationToken)
        {
            // validate cancellationToken
            if (cancellationToken.IsCancellationRequested)
            {
                // An already-canceled token throws at once instead of returning a canceled task.
                throw new TaskCanceledException();
            }
            
            // return immediately if ready
            if (readyStatusProvider.IsReady)
            {
                // When already ready, no subscription is made, so nothing needs cleaning up.
                return Task.CompletedTask;
            }
            
            var asyncReadySubscription = new AsyncReadySubscription(readyStatusProvider, cancellationToken);
            return asyncReadySubscription.Task;
        }
        
        /// <summary>
        /// private constructor.
        /// </summary>
        /// <param name="readyStatusProvider"></param>
        /// <param name="cancellationToken"></param>
        private AsyncReadySubscription(IReadyStatusProvider readyStatusProvider, CancellationToken cancellationToken)
        {
            _readyStatusProvider = readyStatusProvider;
            _cancellationTokenRegistration = cancellationToken.Register(OnCancel);
            // Like the loading subscription, the state is checked here after subscribing,
            // since it may change after WaitForReady checks IsReady.
            _readyStatusProvider.IsReadyChanged += CheckForCompletion;
            CheckForCompletion();
        }

        private void OnCancel()
        {
            CleanUp();
            _taskCompletionSource.TrySetCanceled();
        }

        private Task Task => _taskCompletionSource.Task;

        private void CheckForCompletion()
        {
            if (!_readyStatusProvider.IsReady)
            {
                return;
            }

            // Unsubscribes before completing so a later ready change does nothing.
            CleanUp();
            _taskCompletionSource.TrySetResult(null);

        }

        private void CleanUp()
        {
            _readyStatusProvider.IsReadyChanged -= CheckForCompletion;
            _cancellationTokenRegistration.Dispose();
        }
    }
}
