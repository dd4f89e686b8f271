/*
 * Extension methods for composing promises. They subscribe handlers filtered by success or
 * failure, convert results, chain a second promise, forward completion into another Promise, add
 * cancellation or a timeout, and bridge to Task. The subscription methods return the original
 * promise so calls can chain, while the wrapping methods return a new promise built by a wrapper
 * class. The Task bridges complete a TaskCompletionSource from the promise's Completed and
 * Cancelled events.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Promises.Subscriptions;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Domain.Promises
{
    public static class PromiseExtensions
    {
        public static IPromise<T2> ConvertResult<T1, T2>(this IPromise<T1> promise,
                                                         Func<T1, T2> resultConverter)
            where T1 : PromiseResult
            where T2 : PromiseResult
        {
            // The same converter handles both successful and failed results.
            return promise.ConvertResult(resultConverter, resultConverter);
        }

        public static IPromise<T2> ConvertResult<T1, T2>(this IPromise<T1> promise,
                                                         Func<T1, T2> successResultConverter,
                                                         Func<T1, T2> errorResultConverter)
            where T1 : PromiseResult
            where T2 : PromiseResult
        {
            return new ResultConversionActionWrapper<T1, T2>(promise, successResultConverter, errorResultConverter);
        }

        public static IPromise<T> OnFailure<T>(this IPromise<T> promise,
                                               Action<T> action,
                                               [CallerFilePath] string callerFilePath = "") where T : PromiseResult
        {
            // Creates a one-time completion subscription with a predicate that selects results
            // whose Succeed is false. The object is not kept here. The caller's source file path,
            // filled in by the compiler through CallerFilePath, is handed to it.
            new PromiseCompletedOneTimeSubscription<T>(promise, action, callerFilePath, r => !r.Succeed);
            return promise;
        }

        public static IPromise<T> OnFailure<T>(this IPromise<T> promise,
                                               Action action,
                                               [CallerFilePath] string callerFilePath = "") where T : PromiseResult
        {
            return promise.OnFailure(r => action(), callerFilePath);
        }

        public static IPromise<T> OnCompleted<T>(this IPromise<T> promise,
                                                 Action<T> action,
                                                 [CallerFilePath] string callerFilePath = "") where T : PromiseResult
        {
            // A null filter is passed here, where OnFailure and OnSuccess pass predicates on
            // Succeed.
            new PromiseCompletedOneTimeSubscription<T>(promise, action, callerFilePath, null);
            return promise;
        }

        public static IPromise<T> OnSuccess<T>(this IPromise<T> promise,
                                               Action<T> action,
                                               [CallerFilePath] string callerFilePath = "") where T : PromiseResult
        {
            new PromiseCompletedOneTimeSubscription<T>(promise, action, callerFilePath, r => r.Succeed);
            return promise;
        }

        public static IPromise<T1> WithCancellation<T1>(this IPromise<T1> originalPromiseWithoutCancellation,
                                                        CancellationToken cancellationToken)
            where T1 : PromiseResult
        {
            // Returns a new promise; cancelling the token cancels only that wrapper and leaves the
            // original promise untouched.
            return new PromiseCancellationWrapper<T1>(originalPromiseWithoutCancellation, cancellationToken);
        }

        public static IPromise<T2> OnSuccessContinueWith<T1, T2>(this IPromise<T1> firstAction,
                                                                 Func<T1, IPromise<T2>> secondActionFactory)
            where T1 : PromiseResult
            where T2 : PromiseResult
        {
            // Passes no errorResultFactory, unlike the ContinueWith overloads.
            return new PromiseWithParameterWrapper<T1, T2>(firstAction, secondActionFactory, null);
        }

        public static IPromise<T2> ContinueWith<T1, T2>(this IPromise<T1> firstAction,
                                                        Func<T1, IPromise<T2>> secondActionFactory,
                                                        Func<T1, T2> errorResultFactory)
            where T1 : PromiseResult
            where T2 : PromiseResult
        {
            return new PromiseWithParameterWrapper<T1, T2>(firstAction, secondActionFactory, errorResultFactory);
        }

        public static IPromise<T> ContinueWith<T>(this IPromise<T> firstAction,
                                                  Func<T, IPromise<T>> secondActionFactory) where T : PromiseResult
        {
            // Uses the identity function as errorResultFactory, so the first result of type T
            // itself serves as the error result.
            return new PromiseWithParameterWrapper<T, T>(firstAction, secondActionFactory, arg => arg);
        }

        public static IPromise<T1> OnFailureComplete<T1>(this IPromise<T1> initialAction,
                                                         Promise<T1> completedAction) where T1 : PromiseResult
        {
            // Only failures are forwarded into completedAction; on success it is left as it was.
            initialAction.OnFailure(completedAction.RaiseCompleted);
            return initialAction;
        }

        public static TCompletedAsyncAction Complete<T1, TCompletedAsyncAction>(this IPromise<T1> initialAction,
                                                                                TCompletedAsyncAction completedAction)
            where T1 : PromiseResult
            where TCompletedAsyncAction : Promise<T1>
        {
            // Forwards every completion into completedAction and returns it with its own type
            // preserved. If completedAction was already cancelled, the result is dropped; if it
            // had already completed, RaiseCompleted throws.
            initialAction.OnCompleted(completedAction.RaiseCompleted);
            return completedAction;
        }

        /// <summary>
        /// The task carries failure inside the result and never faults because of it. A cancelled
        /// promise cancels the task.
        /// </summary>
        public static Task<TResult> AsTaskWithoutException<TResult>(this IPromise<TResult> promise) where TResult : PromiseResult
        {
            var taskCompletionSource = new TaskCompletionSource<TResult>();
            // A failed result still completes the task successfully, so callers must check Succeed
            // on it.
            promise.OnCompleted(r => taskCompletionSource.SetResult(r));
            promise.Cancelled += () => taskCompletionSource.TrySetCanceled();
            return taskCompletionSource.Task;
        }

        /// <summary>
        /// As above; a cancel of the token or of the promise before it completes cancels the task.
        /// </summary>
        public static Task<TResult> AsTaskWithoutException<TResult>(this IPromise<TResult> promise, IPublicCancellationToken cancellationToken) where TResult : PromiseResult
        {
            var taskCompletionSource = new TaskCompletionSource<TResult>();
            // Token cancellation can cancel the task before the promise completes. The TrySet
            // calls turn whichever outcome comes second into a no-op instead of an exception.
            CancellationTokenRegistration registration = cancellationToken.Register(() => taskCompletionSource.TrySetCanceled());
            promise.OnCompleted(r =>
            {
                // Disposing the registration stops a later token cancel from reaching the task
                // source once the result has arrived.
                registration.Dispose();
                taskCompletionSource.TrySetResult(r);
            });
            promise.Cancelled += () => taskCompletionSource.TrySetCanceled();
            return taskCompletionSource.Task;
        }

        public static TimeoutPromiseWrapper<Connection.Promises.PromiseResultWithResponse> WrapWithTimeout(this IPromise<Connection.Promises.PromiseResultWithResponse> promise, IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan timeoutInterval)
        {
            // The last argument builds a failed PromiseResultWithResponse with a null response and
            // a new TimeoutError each time it is called.
            return new TimeoutPromiseWrapper<Connection.Promises.PromiseResultWithResponse>(promise, timerFactory, timeoutInterval, () => new Connection.Promises.PromiseResultWithResponse(false, null, new Connection.TimeoutError()));
        }

        public static TimeoutPromiseWrapper<PromiseResult> WrapWithTimeout(this IPromise<PromiseResult> promise, IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan timeoutInterval)
        {
            // Builds the same failure result as the overload above, typed as the base
            // PromiseResult so it fits any plain result promise.
            return new TimeoutPromiseWrapper<PromiseResult>(promise, timerFactory, timeoutInterval, () => new Connection.Promises.PromiseResultWithResponse(false, null, new Connection.TimeoutError()));
        }
    }
}
