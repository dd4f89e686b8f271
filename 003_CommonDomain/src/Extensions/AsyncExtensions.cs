using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.Repositories;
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
    }
}
