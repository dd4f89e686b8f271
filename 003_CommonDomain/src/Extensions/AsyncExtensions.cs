using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.Repositories;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Extensions
{
    public static class AsyncExtensions
    {
        /// <summary>
        /// Completes when the provider is ready; canceled when the token fires first.
        /// </summary>
        public static Task ReadyAsync(this IReadyStatusProvider readyStatusProvider, CancellationToken cancellationToken = default)
        {
            return AsyncReadySubscription.WaitForReady(readyStatusProvider, cancellationToken);
        }

        public static Task ReadyAsync(this IReadyStatusProvider readyStatusProvider, IPublicCancellationToken cancellationToken)
        {
            return AsyncReadySubscription.WaitForReady(readyStatusProvider, cancellationToken.SystemThreadingToken);
        }

        /// <summary>
        /// Completes when the provider is not loading; canceled when the token fires first.
        /// </summary>
        public static Task LoadingAsync(this ILoadingStatusProvider loadingStatusProvider, IPublicCancellationToken cancellationToken)
        {
            return new AsyncLoadingSubscription(loadingStatusProvider, cancellationToken.SystemThreadingToken).Task;
        }

        /// <summary>
        /// Swallows cancellation of the task; other faults still reach the awaiter.
        /// </summary>
        public static async Task HandleCancellation(this Task task)
        {
            try
            {
                await task;
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Gives the task's result, or default when the task was canceled.
        /// </summary>
        public static async Task<T> HandleCancellation<T>(this Task<T> task)
        {
            try
            {
                return await task;
            }
            catch (OperationCanceledException)
            {
                return default;
            }
        }

        /// <summary>
        /// Gives the task's result, or null when the task was canceled.
        /// </summary>
        public static Task<T> HandleCancellationForNullable<T>(this Task<T> task) where T : class
        {
            return task.HandleCancellation();
        }

        /// <summary>
        /// Gives the task's result, or null when the task was canceled.
        /// </summary>
        public static async Task<T?> HandleCancellationForValueTypeResult<T>(this Task<T> task) where T : struct
        {
            try
            {
                return await task;
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }

        public static Task<T?> HandleCancellationForValueTypeResult<T>(this Task<T?> task) where T : struct
        {
            return task.HandleCancellation();
        }

        /// <summary>
        /// Waits for the task, but stops waiting with a cancellation when the token fires first;
        /// the task itself keeps running in the background.
        /// </summary>
        public static Task ContinueInBackgroundWhenCancelled(this Task task, CancellationToken cancellationToken)
        {
            return task.WaitAsync(cancellationToken);
        }

        public static Task ContinueInBackgroundWhenCancelled(this Task task, IPublicCancellationToken cancellationToken)
        {
            return task.WaitAsync(cancellationToken.SystemThreadingToken);
        }

        /// <summary>
        /// Completes once the source holds the given value (at once if it already does); canceled
        /// when the token fires first. The value is read again on every Invalidated.
        /// </summary>
        public static Task WaitForValueAsync<T>(this IValueSource<T> valueSource, T value, IPublicCancellationToken cancellationToken)
        {
            var comparer = EqualityComparer<T>.Default;
            if (comparer.Equals(valueSource.Value, value))
            {
                return Task.CompletedTask;
            }

            var taskCompletionSource = new TaskCompletionSource<object>();
            CancellationTokenRegistration registration = default;
            Action onInvalidated = null;
            onInvalidated = () =>
            {
                if (!comparer.Equals(valueSource.Value, value))
                {
                    return;
                }

                valueSource.Invalidated -= onInvalidated;
                registration.Dispose();
                taskCompletionSource.TrySetResult(null);
            };

            valueSource.Invalidated += onInvalidated;
            // An already-canceled token runs the callback at once and ends the wait.
            registration = cancellationToken.Register(() =>
            {
                valueSource.Invalidated -= onInvalidated;
                taskCompletionSource.TrySetCanceled();
            });

            return taskCompletionSource.Task;
        }
    }
}
