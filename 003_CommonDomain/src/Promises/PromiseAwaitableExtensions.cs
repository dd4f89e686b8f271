/*
 * Makes promises usable with await. GetAwaiter wraps the promise in a PromiseAwaiter that
 * subscribes to both of its events. When either event fires, the awaiter marks itself completed
 * and runs the queued continuations. GetResult then returns the result, or throws
 * PromiseCancelledException if the promise was cancelled. DoNotAwait has an empty body, so calling
 * it has no effect on the promise.
 */
using System;
using System.Runtime.CompilerServices;

namespace Common.Domain.Promises
{
    public static class PromiseAwaitableExtensions
    {
        public static PromiseAwaiter<T> GetAwaiter<T>(this IPromise<T> promise) where T : PromiseResult
        {
            return new PromiseAwaiter<T>(promise);
        }

        public static void DoNotAwait<T>(this IPromise<T> promise) where T : PromiseResult
        {
        }
    }

    public class PromiseAwaiter<T> : INotifyCompletion where T : PromiseResult
    {
        private T _result;
        private bool _isCancelled;

        private readonly System.Collections.Generic.LinkedList<Action> _continuations = new System.Collections.Generic.LinkedList<Action>();

        public PromiseAwaiter(IPromise<T> promise)
        {
            // For an already completed or cancelled promise, the handler runs during this
            // constructor, so IsCompleted can already be true when await first checks it.
            promise.Completed += OnPromiseCompleted;
            promise.Cancelled += OnPromiseCancelled;
        }

        private void OnPromiseCancelled()
        {
            _isCancelled = true;
            NotifyCompleted();
        }

        private void OnPromiseCompleted(T obj)
        {
            _result = obj;
            NotifyCompleted();
        }

        private void NotifyCompleted()
        {
            IsCompleted = true;
            foreach (var continuation in _continuations)
            {
                continuation();
            }
            _continuations.Clear();
        }

        public void OnCompleted(Action continuation)
        {
            if (IsCompleted)
            {
                continuation();
            }
            else
            {
                _continuations.AddLast(continuation);
            }
        }

        public bool IsCompleted { get; private set; }

        /// <summary>
        /// Throws InvalidOperationException when called before either event has fired.
        /// </summary>
        public T GetResult()
        {
            if (_isCancelled)
            {
                throw new PromiseCancelledException();
            }
            if (_result == null)
            {
                throw new System.InvalidOperationException("Can not synchronously obtain result of uncompleted promise");
            }
            return _result;
        }
    }
}
