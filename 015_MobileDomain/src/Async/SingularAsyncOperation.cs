/*
 * Runs one async callback under its own cancellation token, and each start cancels the previous
 * run's token before creating a new one, so only the latest run sees a live token. Cancel and
 * Dispose both cancel the current token, and IsCompleted reports whether the last callback task
 * read finished.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Async;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Async
{
    /// <summary>
    /// Registered per dependency, so each resolution gets its own instance with its own token.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ISingularAsyncOperation))]
    public class SingularAsyncOperation : ISingularAsyncOperation
    {
        private readonly Func<object, IPublicCancellationToken, Task> _asyncCallback;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private Task _lastCallbackTask;
        private IPrivateCancellationToken _privateCancellationToken;

        public SingularAsyncOperation
        (
            Func<object, IPublicCancellationToken, Task> asyncCallback,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory
        )
        {
            _asyncCallback = asyncCallback;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            // An initial token exists so Cancel or Dispose before the first start has something to
            // cancel.
            _privateCancellationToken = _privateCancellationTokenFactory.Create();
        }

        /// <summary>
        /// Fire-and-forget entry: exceptions other than OperationCanceledException leave through
        /// async void and are raised on the captured synchronization context, not returned to the
        /// caller.
        /// </summary>
        public async void Start(object state = null)
        {
            await StartAsync(state);
        }
        public void Cancel()
        {
            _privateCancellationToken.TryCancel();
        }

        public bool IsCompleted { get; private set; }

        internal async Task StartAsync(object state = null)
        {
            // Cancel before replacing, so an earlier run still awaiting its callback is told to
            // stop.
            _privateCancellationToken.TryCancel();
            _privateCancellationToken = _privateCancellationTokenFactory.Create();
            try
            {
                IsCompleted = false;
                _lastCallbackTask = _asyncCallback.Invoke(state, _privateCancellationToken.PublicToken);
                await _lastCallbackTask;
            }
            catch (OperationCanceledException)
            {

            }
            finally
            {
                // A canceled task counts as completed, so Start then Cancel with a callback that
                // honors the token ends with IsCompleted true; if the callback throws before
                // returning a task, the previous run's task is read here, and on the first run
                // null yields false.
                IsCompleted = _lastCallbackTask?.IsCompleted ?? false;
            }
        }

        public void Dispose()
        {
            _privateCancellationToken.TryCancel();
        }
    }
}
