/*
 * Turns the change notifications of a deferred exchanger into a task. A private listener first
 * checks whether the exchanger can already answer. Otherwise it subscribes and checks again on
 * each change, then unsubscribes once it has a result. Faulted exchangers complete the task with
 * null, and ready ones with the exchanged value.
 */
using System.Threading.Tasks;

namespace Common.Domain.Symbols.Exchangers.Defer
{
    public static class DeferExchangerExtensions
    {
        /// <summary>
        /// Exchanges as soon as the exchanger can; null once it is faulted. The exchanger must stay
        /// undisposed until the task ends.
        /// </summary>
        public static Task<decimal?> ExchangeAsync(this IDeferExchanger deferExchanger, decimal value)
        {
            // The listener is not stored here; while it waits, the exchanger's event is what
            // refers to it.
            var listener = new ExchangeWhenReadyListener(deferExchanger, value);
            return listener.Task;
        }

        private sealed class ExchangeWhenReadyListener : IDeferExchangerChangedListener
        {
            private readonly TaskCompletionSource<decimal?> _taskCompletionSource = new TaskCompletionSource<decimal?>();
            private readonly decimal _value;

            public ExchangeWhenReadyListener(IDeferExchanger deferExchanger, decimal value)
            {
                _value = value;
                // Checking before subscribing lets an exchanger that is ready already complete at
                // once, with no subscription left behind.
                if (!TryComplete(deferExchanger))
                {
                    deferExchanger.ChangedEvent.AddListener(this, true);
                }
            }

            public Task<decimal?> Task => _taskCompletionSource.Task;

            public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
            {
                if (TryComplete(deferExchanger))
                {
                    // Unsubscribing after completion keeps later changes from reaching a finished
                    // listener.
                    deferExchanger.ChangedEvent.RemoveListener(this);
                }
            }

            private bool TryComplete(IDeferExchanger deferExchanger)
            {
                // A faulted state is checked before CanExchange, so it ends the task with null
                // even if an exchanger is also held.
                if (deferExchanger.IsFaulted)
                {
                    // TrySetResult does not throw if the task was already completed.
                    _taskCompletionSource.TrySetResult(null);
                    return true;
                }

                if (deferExchanger.CanExchange)
                {
                    _taskCompletionSource.TrySetResult(deferExchanger.Exchange(_value));
                    return true;
                }

                return false;
            }
        }
    }
}
