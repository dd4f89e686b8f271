using System;

namespace Common.Domain.Promises.Subscriptions
{
    /// <summary>
    /// Calls the action once, with the promise's result, when the filter (if any) accepts it; a
    /// cancelled promise never calls it. The subscription ends with the promise either way.
    /// </summary>
    public class PromiseCompletedOneTimeSubscription<T> where T : PromiseResult
    {
        private readonly IPromise<T> _promise;
        private readonly Action<T> _action;
        private readonly Func<T, bool> _filter;

        public PromiseCompletedOneTimeSubscription(IPromise<T> promise, Action<T> action, string callerFilePath, Func<T, bool> filter)
        {
            _promise = promise;
            _action = action;
            _filter = filter;
            CallerFilePath = callerFilePath;

            _promise.Cancelled += OnCancelled;
            // An already completed promise calls OnCompleted from inside this subscription.
            _promise.Completed += OnCompleted;
        }

        /// <summary>
        /// The file the subscription was made in, for diagnostics.
        /// </summary>
        public string CallerFilePath { get; }

        private void OnCompleted(T result)
        {
            Unsubscribe();
            if (_filter == null || _filter(result))
            {
                _action(result);
            }
        }

        private void OnCancelled()
        {
            Unsubscribe();
        }

        private void Unsubscribe()
        {
            _promise.Completed -= OnCompleted;
            _promise.Cancelled -= OnCancelled;
        }

        public override string ToString()
        {
            return $"{GetType().Name} from {CallerFilePath}";
        }
    }
}
