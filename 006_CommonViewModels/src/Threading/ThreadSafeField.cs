/*
 * Holds a value that any thread may read or write under a lock. Set raises PropertyChanged at once
 * on the calling thread, then queues ValueChanged and Changed onto the main thread through the
 * dispatcher. Each queued callback carries a token that the next accepted Set, or Dispose,
 * cancels.
 */
using System;
using System.Threading;
using Common.ViewModels.ChangesTracking;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.ViewModels.Threading
{
    public class ThreadSafeField<TValue> : IThreadSafeField<TValue>, IChangedEventSource
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IViewModelWithRaisePropertyChanged _viewModel;
        private readonly object _lock = new object();
        private bool _disposed;

        /// <summary>
        /// Source of the token passed with the most recently queued notification; it is replaced on
        /// every accepted Set.
        /// </summary>
        private CancellationTokenSource _mainThreadScheduleCancellationTokenSource;

        private TValue _value;

        public ThreadSafeField(IMainThreadDispatcher mainThreadDispatcher, IViewModelWithRaisePropertyChanged viewModel, TValue initialValue = default) {
            _mainThreadDispatcher = mainThreadDispatcher;
            _viewModel = viewModel;
            _value = initialValue;
            _mainThreadScheduleCancellationTokenSource = new CancellationTokenSource();
        }

        public event ThreadSafeFieldChangedCallback<TValue> ValueChanged;
        public event Action Changed;

        public TValue Get() {
            lock (_lock) {
                return _value;
            }
        }

        public void Set(TValue newValue, string propertyName) {
            CancellationToken token;
            lock (_lock) {
                // After Dispose, every Set is ignored.
                if (_disposed) {
                    return;
                }
                // Uses static object.Equals, so nulls are handled and an equal value neither
                // notifies nor cancels the pending callback.
                if (CheckEquality(_value, newValue)) {
                    return;
                }
                _value = newValue;
                // The token is swapped inside the lock, so the order of tokens matches the order
                // of value writes.
                token = RecreateToken();
            }
            _viewModel.RaisePropertyChanged(propertyName);
            _mainThreadDispatcher.ExecuteAsync(
                () => {
                    // Passes the value captured by this Set call, not a re-read of the field.
                    FireChangedEvents(newValue);
                }, DispatcherPriority.Middle, token);
        }

        /// <summary>
        /// Must be called under _lock. It cancels the previous source through CancelAndDispose and
        /// installs a fresh one.
        /// </summary>
        private CancellationToken RecreateToken() {
            _mainThreadScheduleCancellationTokenSource.CancelAndDispose();
            _mainThreadScheduleCancellationTokenSource = new CancellationTokenSource();
            var token = _mainThreadScheduleCancellationTokenSource.Token;
            return token;
        }

        private void FireChangedEvents(TValue newValue) {
            ValueChanged?.Invoke(newValue);
            Changed?.Invoke();
        }

        private static bool CheckEquality(TValue oldValue, TValue newValue) => Equals(oldValue, newValue);

        /// <summary>
        /// Cancels the token of any pending notification, and blocks later Sets through _disposed.
        /// </summary>
        public void Dispose() {
            lock (_lock) {
                _disposed = true;
                _mainThreadScheduleCancellationTokenSource.CancelAndDispose();
            }
        }
    }
}
